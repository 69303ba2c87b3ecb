/*
 * Shared base for calculator view models that can show results in metric or imperial units.
 * Derived classes supply the measurement lists, the readiness check, the calculation and the share
 * subject. This base holds the metric flag, the result strings and the commands the view binds to.
 * Pressing metric or imperial flips IsMetricSelected and then calls MetricToggled before
 * SetMeasurements, so both calls see the new flag. The share command sends ShareSubject and
 * ShareText to the platform share sheet.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers.Commands;
using Rg.Plugins.Popup.Services;
using SolvoTra.Forms.Configuration;
using SolvoTra.Forms.Features.Calculators.Models;
using SolvoTra.Forms.Helpers;
using SolvoTra.Forms.Resources;
using Xamarin.Essentials;
using Share = Xamarin.Essentials.Share;

namespace SolvoTra.Forms.Features.Calculators
{
    public abstract class CalculatorViewModel : BaseViewModel
    {
        private ICommand metricCommand;
        private ICommand emailResultsCommand;
        private ICommand imperialCommand;

        private bool isMetricSelected;
        private string resultUnits;
        private string result;
        private string shareText;

        public abstract string ShareSubject { get; }

        public abstract void SetMeasurements();

        public abstract void MetricToggled();

        public abstract bool IsReadyForCalculation();

        public abstract void CalculateResult();
        
        protected CalculatorViewModel(IAppManager appManager) : base(appManager)
        {
            EmailResultsCommand = new AsyncCommand(HandleEmailResultsPressed);
            MetricCommand = new Command(HandleMetricPressed);
            ImperialCommand = new Command(HandleImperialPressed);
        }

        #region Commands

        public ICommand MetricCommand
        {
            get => metricCommand;
            set => SetProperty(ref metricCommand, value);
        }

        public ICommand EmailResultsCommand
        {
            get => emailResultsCommand;
            set => SetProperty(ref emailResultsCommand, value);
        }
        
        public ICommand ImperialCommand
        {
            get => imperialCommand;
            set => SetProperty(ref imperialCommand, value);
        }

        #endregion

        #region Properties

        public bool IsMetricSelected
        {
            get => isMetricSelected;
            set => SetProperty(ref isMetricSelected, value);
        }

        public string ResultUnits
        {
            get => resultUnits;
            set => SetProperty(ref resultUnits, value);
        }
        
        public string Result
        {
            get => result;
            set => SetProperty(ref result, value);
        }

        public string ShareText
        {
            get => shareText;
            set => SetProperty(ref shareText, value);
        }
        
        #endregion

        #region Helpers

        /// <summary>
        /// Default setup only runs SetMeasurements, so the lists first follow IsMetricSelected's
        /// initial false value, which is imperial.
        /// </summary>
        public virtual void Initialize()
        {
            SetMeasurements();
        }

        /// <summary>
        /// Takes index Count / 2, so both 5 items and 4 items give index 2. With an even count this
        /// is the upper of the two middle items. An empty collection throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Measurement GetMiddleMeasurement(ObservableCollection<Measurement> measurements)
        {
            return measurements[measurements.Count / 2];
        }

        /// <summary>
        /// Orders by absolute distance to value and takes the first item. OrderBy is stable, so on
        /// a tie the earlier item wins. For values 10, 20 and 30 with value 24, the distances are
        /// 14, 4 and 6, giving 20. An empty collection makes First throw.
        /// </summary>
        public Measurement GetClosestMeasurement(ObservableCollection<Measurement> measurements, decimal value)
        {
            return measurements.OrderBy(x => Math.Abs(x.NumericValue - value)).First();
        }

        public void HandleMetricPressed()
        {
            // Switching to metric is refused until the derived calculator reports it is ready. It
            // does nothing when metric is already on, so MetricToggled does not run again for the
            // same state.
            if (!IsReadyForCalculation() || IsMetricSelected)
            {
                return;
            }

            IsMetricSelected = true;
            MetricToggled();
            SetMeasurements();
        }

        public void HandleImperialPressed()
        {
            // Unlike the metric path, switching back to imperial does not consult
            // IsReadyForCalculation; it only requires metric to be on.
            if (!IsMetricSelected)
            {
                return;
            }

            IsMetricSelected = false;
            MetricToggled();
            SetMeasurements();
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Bound through EmailResultsCommand. The sheet shares ShareText exactly as it stands when
        /// the button is pressed.
        /// </summary>
        async Task HandleEmailResultsPressed()
        {
            await Share.RequestAsync(new ShareTextRequest
            {
                Title = LanguageResources.Global_ShareResultsTitle,
                Subject = ShareSubject,
                Text = ShareText
            });
        }

        #endregion
    }
}
