/*
 * Works out foam quantities for a round tank from three text inputs (diameter, application time
 * and application rate) and a chosen concentrate percentage, and exposes the results as bindable
 * strings. Each input setter parses its text into a decimal field and reruns CalculateResult,
 * which does nothing until all three numbers are positive. A run computes in feet and gallons,
 * converts to metric when selected, sets the four result strings and then rebuilds the share text
 * from them. Toggling units rewrites the diameter text, whose setter triggers recalculation, while
 * SetMeasurements refreshes the unit-dependent titles before recalculating.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Input;
using MvvmHelpers.Commands;
using SolvoTra.Forms.Configuration;
using SolvoTra.Forms.Helpers;
using SolvoTra.Forms.Resources;

namespace SolvoTra.Forms.Features.Calculators
{
    public class FoamCalculatorPageViewModel : CalculatorViewModel
    {
        public FoamCalculatorPageViewModel(IAppManager appManager) : base(appManager)
        {
            // Each assignment goes through its setter and calls CalculateResult. The first two
            // return early because the rate is still zero, but once ApplicationRate is set a full
            // calculation runs, and that happens before IsMetricSelected is assigned here.
            ApplicationTime = "65";
            TankDiameter = "150";
            ApplicationRate = "0.16";
            IsMetricSelected = false;
            FcOptionSelectedCommand = new Command(HandleFcOptionSelected);
        }

        public ICommand FcOptionSelectedCommand
        {
            get => fcOptionSelectedCommand;
            set
            {
                if (Equals(fcOptionSelectedCommand, value)) return;
                fcOptionSelectedCommand = value;
                OnPropertyChanged(nameof(FcOptionSelectedCommand));
            }
        }

        public string ResultTitle
        {
            get => resultTitle;
            set
            {
                if (string.Equals(resultTitle, value, StringComparison.Ordinal)) return;
                resultTitle = value;
                OnPropertyChanged(nameof(ResultTitle));
            }
        }

        public string TankTitle
        {
            get => tankTitle;
            set
            {
                if (string.Equals(tankTitle, value, StringComparison.Ordinal)) return;
                tankTitle = value;
                OnPropertyChanged(nameof(TankTitle));
            }
        }

        public string ApplicationRateTitle
        {
            get => applicationRateTitle;
            set
            {
                if (string.Equals(applicationRateTitle, value, StringComparison.Ordinal)) return;
                applicationRateTitle = value;
                OnPropertyChanged(nameof(ApplicationRateTitle));
            }
        }

        /// <summary>
        /// A new list is built on every read. Its positions 0, 1 and 2 line up with the cases in
        /// SelectedFcOption.
        /// </summary>
        public List<string> FcOptions => new List<string> {"1%", "3%", "6%"};

        public int SelectedFcOptionIndex
        {
            get => selectedFcOptionIndex;
            set
            {
                // Changing the index does not recalculate by itself. The results update only when
                // FcOptionSelectedCommand runs.
                if (selectedFcOptionIndex == value ) return;

                selectedFcOptionIndex = value;
                // SelectedFcOption is derived from the index and has no setter, so its change is
                // raised here.
                OnPropertyChanged(nameof(SelectedFcOption));
                OnPropertyChanged(nameof(SelectedFcOptionIndex));
            }
        }

        public decimal SelectedFcOption
        {
            get
            {
                var selectedValue = 0.0m;

                // Any index outside 0 to 2, such as -1 when nothing is picked, leaves the value at
                // 0, so both concentrate results become 0.
                switch (SelectedFcOptionIndex)
                {
                    case 0:
                        selectedValue = 0.01m;
                        break;
                    case 1:
                        selectedValue = 0.03m;
                        break;
                    case 2:
                        selectedValue = 0.06m;
                        break;
                }

                return selectedValue;
            }
        }

        public string FoamSolutionResult
        {
            get => foamSolutionResult;
            set
            {
                if (string.Equals(foamSolutionResult, value, StringComparison.Ordinal)) return;
                foamSolutionResult = value;
                OnPropertyChanged(nameof(FoamSolutionResult));
            }
        }

        public string FoamConcentrateResult
        {
            get => foamConcentrateResult;
            set
            {
                if (string.Equals(foamConcentrateResult, value, StringComparison.Ordinal)) return;
                foamConcentrateResult = value;
                OnPropertyChanged(nameof(FoamConcentrateResult));
            }
        }

        public string FoamConcentrateForExtinguishmentResult
        {
            get => foamConcentrateForExtinguishmentResult;
            set
            {
                if (string.Equals(foamConcentrateForExtinguishmentResult, value, StringComparison.Ordinal)) return;
                foamConcentrateForExtinguishmentResult = value;
                OnPropertyChanged(nameof(FoamConcentrateForExtinguishmentResult));
            }
        }

        public string TotalFlowResult
        {
            get => totalFlowResult;
            set
            {
                if (string.Equals(totalFlowResult, value, StringComparison.Ordinal)) return;
                totalFlowResult = value;
                OnPropertyChanged(nameof(TotalFlowResult));
            }
        }

        public string TankDiameter
        {
            get => tankDiameter;
            set
            {
                if (string.Equals(tankDiameter, value, StringComparison.Ordinal)) return;
                // If parsing fails, the numeric field becomes 0, which blocks calculation, while
                // the raw text is still kept and shown. The text is parsed with the current
                // culture.
                decimal.TryParse(value, out var decimalResult);
                tankDiameterNumeric = decimalResult;
                tankDiameter = value;
                OnPropertyChanged(nameof(TankDiameter));
                CalculateResult();
            }
        }

        public string ApplicationTime
        {
            get => applicationTime;
            set
            {
                if (string.Equals(applicationTime, value, StringComparison.Ordinal)) return;
                decimal.TryParse(value, out var decimalResult);
                applicationTimeNumeric = decimalResult;
                applicationTime = value;
                OnPropertyChanged(nameof(ApplicationTime));
                CalculateResult();
            }
        }

        public string ApplicationRate
        {
            get => applicationRate;
            set
            {
                if (string.Equals(applicationRate, value, StringComparison.Ordinal)) return;
                decimal.TryParse(value, out var decimalResult);
                applicationRateNumeric = decimalResult;
                applicationRate = value;
                OnPropertyChanged(nameof(ApplicationRate));
                CalculateResult();
            }
        }

        public override string ShareSubject => LanguageResources.Foam_ShareSubject;

        private decimal tankDiameterNumeric;
        private decimal applicationTimeNumeric;
        private decimal applicationRateNumeric;
        private string tankDiameter;
        private string applicationTime;
        private string applicationRate;
        private ICommand fcOptionSelectedCommand;
        private string resultTitle;
        private string tankTitle;
        private string applicationRateTitle;
        private int selectedFcOptionIndex;
        private string foamSolutionResult;
        private string foamConcentrateResult;
        private string foamConcentrateForExtinguishmentResult;
        private string totalFlowResult;

        public override void SetMeasurements()
        {
            SetTitles();
            CalculateResult();
        }

        public override void MetricToggled()
        {
            // The stored number is converted into the newly selected unit and rounded to a whole
            // number with Math.Round's default to-even midpoint rule. Switching back and forth can
            // therefore drift from the original value. If the rounded text equals the current
            // text, the setter returns early and no recalculation happens from here.
            TankDiameter = Math
                .Round(IsMetricSelected ? UnitConversion.FeetToMeters(tankDiameterNumeric) : 
                    UnitConversion.MetersToFeet(tankDiameterNumeric))
                .ToString();
        }

        public override bool IsReadyForCalculation()
        {
            // A zero, negative or unparseable input makes this false. CalculateResult then leaves
            // the previously shown results in place instead of clearing them.
            return tankDiameterNumeric > 0 && applicationRateNumeric > 0 && applicationTimeNumeric > 0;
        }

        public override void CalculateResult()
        {
            if (!IsReadyForCalculation()) return;

            var foamTankDiameter = tankDiameterNumeric;
            var rate = applicationRateNumeric;
            var percentage = SelectedFcOption;
            var time = applicationTimeNumeric;

            // The area formula works in feet, so a metric diameter is converted first. The rate is
            // used as entered.
            if (IsMetricSelected) foamTankDiameter = UnitConversion.MetersToFeet(foamTankDiameter);

            // Circle area is computed with pi taken as 3.14 and then multiplied by the rate. For
            // example, 150 ft gives 75 × 75 = 5625, times 3.14 is 17662.5, and times 0.16 is 2826.
            // At 1% the concentrate is 28.26.
            var foamSolutionResult = (foamTankDiameter / 2 * (foamTankDiameter / 2)) * 3.14m * rate;
            var foamConcentrateResult = foamSolutionResult * percentage;
            // Both per-unit results are converted from gallons to liters only after the whole
            // imperial calculation is done.
            if (IsMetricSelected)
            {
                foamSolutionResult = UnitConversion.GallonsToLiters(foamSolutionResult);
                foamConcentrateResult = UnitConversion.GallonsToLiters(foamConcentrateResult);
            }
            // Math.Round rounds to a whole number, and G29 prints it without trailing zeros,
            // giving "2826" in the example above.
            FoamSolutionResult = $"{Math.Round(foamSolutionResult):G29} {(IsMetricSelected ? LanguageResources.Foam_ResultUnitMetric : LanguageResources.Foam_ResultUnitImperial)}";
            FoamConcentrateResult = $"{Math.Round(foamConcentrateResult):G29} {(IsMetricSelected ? LanguageResources.Foam_ResultUnitMetric : LanguageResources.Foam_ResultUnitImperial)}";
            // The totals multiply the unrounded values by time. Continuing the example, 65 × 28.26
            // = 1836.9 becomes 1837, and 65 × 2826 gives a total flow of 183690.
            FoamConcentrateForExtinguishmentResult = $"{decimal.Round(time*foamConcentrateResult):G29} {(IsMetricSelected ? LanguageResources.Global_Liters : LanguageResources.Global_Gallons)}";
            TotalFlowResult = $"{Math.Round(time*foamSolutionResult):G29} {(IsMetricSelected ? LanguageResources.Global_Liters : LanguageResources.Global_Gallons)}";
            // This must run after the four result properties are set, because the share text
            // copies their current strings.
            PopulateShareText();
        }

        /// <summary>
        /// Each title is picked from the resources by the current unit setting and changes only
        /// when SetMeasurements calls this.
        /// </summary>
        private void SetTitles()
        {
            TankTitle = IsMetricSelected
                ? LanguageResources.Foam_TankMetric
                : LanguageResources.Foam_TankImperial;
            ApplicationRateTitle = IsMetricSelected
                ? LanguageResources.Foam_ApplicationRateTitleMetric
                : LanguageResources.Foam_ApplicationRateTitleImperial;
            ResultTitle = IsMetricSelected
                ? LanguageResources.Foam_ResultMetric
                : LanguageResources.Foam_ResultImperial;
        }

        /// <summary>
        /// Recalculation is done here because setting SelectedFcOptionIndex alone does not trigger
        /// it.
        /// </summary>
        private void HandleFcOptionSelected()
        {
            CalculateResult();
        }

        private void PopulateShareText()
        {
            var textToBeShared = new StringBuilder();
            textToBeShared.AppendLine(LanguageResources.Foam_ShareSubject);
            // The tank size is inserted as the raw text the user entered, not the parsed number.
            textToBeShared.AppendLine((IsMetricSelected
                    ? LanguageResources.Foam_ShareTankSizeMetric
                    : LanguageResources.Foam_ShareTankSizeImperial)
                .Replace("{size}", TankDiameter));
            // The percentage is written as a decimal fraction such as "0.03", not in the "3%" form
            // shown in FcOptions.
            textToBeShared.AppendLine(LanguageResources.Foam_ShareConcentratePercentage
                .Replace("{percentage}", SelectedFcOption.ToString()));
            textToBeShared.AppendLine(LanguageResources.Foam_ShareApplicationTime
                .Replace("{time}", ApplicationTime.ToString()));
            textToBeShared.AppendLine(LanguageResources.Foam_ShareApplicationRate
                .Replace("{rate}", ApplicationRate.ToString()));
            // The result strings are inserted with their unit labels already attached.
            textToBeShared.AppendLine(LanguageResources.Foam_ShareFoamConcentrateForExtinguishment
                .Replace("{value}", FoamConcentrateForExtinguishmentResult));
            textToBeShared.AppendLine(LanguageResources.Foam_ShareFoamSolution
                .Replace("{value}", FoamSolutionResult));
            textToBeShared.AppendLine(LanguageResources.Foam_ShareFoamConcentrate
                .Replace("{value}", FoamConcentrateResult));
            textToBeShared.AppendLine(LanguageResources.Foam_ShareTotalFlow
                .Replace("{value}", TotalFlowResult));
            ShareText = textToBeShared.ToString();
        }
    }
}
