/*
 * Shows the emergency call page with the given view model. On iPhone the page acts as a modal that
 * closes through its Done button or when it disappears; other devices use the built-in back button
 * and the navigation title.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using System;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms.Internals;
using static SolvoTra.Forms.Helpers.DeviceHelper;
using Xamarin.Essentials;
using SolvoTra.Forms.Resources;

namespace SolvoTra.Forms.Features.AboutUs
{
    public partial class EmergencyCallPage : BaseContentPage
    {
        public EmergencyCallPage(
            EmergencyCallPageViewModel viewModel )
        {
            InitializeComponent();
            // Set after InitializeComponent, so the XAML bindings resolve against the view model
            // passed in.
            BindingContext = viewModel;

            //Non-iPhone devices use back button which is built-in, hide done button
            if ( !IsIphone() )
            {
                // The navigation bar shows this title, so the in-page label and Done button are
                // hidden.
                Title = LanguageResources.Emergency_PageTitle;
                lblPageTitle.IsVisible = false;
                btnDone.IsVisible = false;
            }
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();

            if ( IsIphone() )
            {
                // Pops only when a modal page is on the stack.
                if ( this.Navigation.ModalStack.Count > 0 )
                {
                    await this.Navigation.PopModalAsync( animated : true );
                }
            }
        }

        private async void HandleDonePressed( object sender, EventArgs e )
        {
            if ( IsIphone() )
            {
                // The button is hidden on other devices, so this check mirrors the constructor.
                await this.Navigation.PopModalAsync();
            }
        }
    }
}
