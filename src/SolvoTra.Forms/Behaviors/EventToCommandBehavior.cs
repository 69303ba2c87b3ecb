/*
 * Hooks an event, chosen by name at attach time, to a bindable command. OnAttachedTo looks the
 * event up by reflection and builds a delegate of the event's own handler type that points at
 * HandleEvent. It then subscribes that delegate, and OnDetachingFrom removes the same stored
 * delegate. The behavior copies the element's BindingContext at attach time and again on every
 * change, so its Command binding resolves against it.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace SolvoTra.Forms.Behaviors
{
    /// <summary>
    /// Executes a command when the named event of the element fires. The behavior takes the
    /// element's BindingContext, so the command binds to the element's view model.
    /// </summary>
    public class EventToCommandBehavior : Behavior<VisualElement>
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        private EventInfo eventInfo;
        private Delegate eventHandler;

        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += HandleBindingContextChanged;

            // EventName must be set before the behavior is attached; a name the element's type
            // lacks throws here.
            eventInfo = bindable.GetType().GetRuntimeEvent(EventName)
                ?? throw new ArgumentException($"{bindable.GetType().Name} has no event named {EventName}");
            // CreateDelegate turns HandleEvent into the event's exact handler type, which binds
            // for events whose argument type derives from EventArgs.
            eventHandler = GetType().GetTypeInfo().GetDeclaredMethod(nameof(HandleEvent)).CreateDelegate(eventInfo.EventHandlerType, this);
            eventInfo.AddEventHandler(bindable, eventHandler);
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            // The stored delegate is required to unsubscribe, and eventInfo is null only when
            // attaching never got past the lookup.
            eventInfo?.RemoveEventHandler(bindable, eventHandler);
            bindable.BindingContextChanged -= HandleBindingContextChanged;
            base.OnDetachingFrom(bindable);
        }

        private void HandleBindingContextChanged(object sender, EventArgs e)
        {
            BindingContext = ((BindableObject)sender).BindingContext;
        }

        private void HandleEvent(object sender, EventArgs e)
        {
            // A null command or a false CanExecute does nothing; the command always receives null,
            // never the event arguments.
            if (Command?.CanExecute(null) == true)
            {
                Command.Execute(null);
            }
        }
    }
}
