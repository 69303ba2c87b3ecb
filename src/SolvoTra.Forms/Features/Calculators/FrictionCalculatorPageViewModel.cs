/*
 * Drives a friction-loss calculator screen: three text inputs (flow, length, height) and a hose
 * chosen from a fixed list produce a pressure in Result plus a matching share text. Each text
 * setter parses its value into a decimal twin and then recalculates, so a changed value refreshes
 * Result whenever a hose is selected. SetMeasurements relabels the fields, rebuilds the hose list,
 * picks a default hose, recalculates and raises UpdateScrollView. MetricToggled converts the
 * on-screen numbers between unit systems. CalculateResult converts flow, length and height to
 * gallons and feet before computing, then turns the pressure into bar for metric.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows.Input;
using MvvmHelpers.Commands;
using SolvoTra.Forms.Configuration;
using SolvoTra.Forms.Features.Calculators.Models;
using SolvoTra.Forms.Helpers;
using SolvoTra.Forms.Resources;

namespace SolvoTra.Forms.Features.Calculators
{
    public class FrictionCalculatorPageViewModel : CalculatorViewModel
    {
        private string length;
        private string flow;
        private string height;
        /// <summary>
        /// Parsed copies of the three text inputs, in whatever units the screen currently shows; a
        /// failed parse stores 0.
        /// </summary>
        private decimal flowNumeric;
        private decimal lengthNumeric;
        private decimal heightNumeric;
        private ICommand editHoseCommand;
        private ICommand selectedHoseCommand;
        private ObservableCollection<Measurement> hoseMeasurements;
        private string hoseTitle;
        private string flowTitle;
        private string lengthTitle;
        private string heightTitle;
        private Measurement selectedHoseMeasurement;

        public FrictionCalculatorPageViewModel(IAppManager appManager)
            : base(appManager)
        {
            // Starts in imperial, so the default values below are imperial numbers.
            IsMetricSelected = false;

            EditHoseCommand = new Command<decimal>(HandleEditHose);
            SelectedHoseCommand = new Command<Measurement>(HandleHoseSelected);

            // These assignments run CalculateResult, which returns at once because no hose is
            // selected until SetMeasurements runs.
            Flow = "0";
            Length = "100";
            Height = "0";
        }

        /// <summary>
        /// Raised by SetMeasurements with the newly chosen hose, after the list has been replaced
        /// and the result recalculated.
        /// </summary>
        public event EventHandler<Measurement> UpdateScrollView;

        public ICommand EditHoseCommand
        {
            get
            {
                return this.editHoseCommand;
            }

            set
            {
                if (object.Equals(this.editHoseCommand, value))
                {
                    return;
                }

                this.editHoseCommand = value;
                this.OnPropertyChanged();
            }
        }

        public ICommand SelectedHoseCommand
        {
            get
            {
                return this.selectedHoseCommand;
            }

            set
            {
                if (object.Equals(this.selectedHoseCommand, value))
                {
                    return;
                }

                this.selectedHoseCommand = value;
                this.OnPropertyChanged();
            }
        }

        public ObservableCollection<Measurement> HoseMeasurements
        {
            get
            {
                return this.hoseMeasurements;
            }

            set
            {
                // A list is compared by reference here, so only assigning a different instance
                // notifies.
                if (object.Equals(this.hoseMeasurements, value))
                {
                    return;
                }

                this.hoseMeasurements = value;
                this.OnPropertyChanged();
            }
        }

        public string HoseTitle
        {
            get
            {
                return this.hoseTitle;
            }

            set
            {
                if (String.Equals(this.hoseTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.hoseTitle = value;
                this.OnPropertyChanged();
            }
        }

        public string FlowTitle
        {
            get
            {
                return this.flowTitle;
            }

            set
            {
                if (String.Equals(this.flowTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.flowTitle = value;
                this.OnPropertyChanged();
            }
        }

        public string LengthTitle
        {
            get
            {
                return this.lengthTitle;
            }

            set
            {
                if (String.Equals(this.lengthTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.lengthTitle = value;
                this.OnPropertyChanged();
            }
        }

        public string HeightTitle
        {
            get
            {
                return this.heightTitle;
            }

            set
            {
                if (String.Equals(this.heightTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.heightTitle = value;
                this.OnPropertyChanged();
            }
        }

        public Measurement SelectedHoseMeasurement
        {
            get
            {
                return this.selectedHoseMeasurement;
            }

            set
            {
                // Measurement does not override Equals, so this is a reference check; reselecting
                // the same item raises nothing.
                if (object.Equals(this.selectedHoseMeasurement, value))
                {
                    return;
                }

                this.selectedHoseMeasurement = value;
                this.OnPropertyChanged();
            }
        }

        public string Flow
        {
            get
            {
                return this.flow;
            }

            set
            {
                if (string.Equals(flow, value, StringComparison.Ordinal))
                {
                    return;
                }

                // A failed parse, such as empty text or a stray character, yields 0 rather than
                // keeping the old value, so clearing the field computes with zero flow. Parsing
                // and the ToString calls in MetricToggled both follow the current culture.
                decimal.TryParse(value, out var valueAsDecimal);
                this.flowNumeric = valueAsDecimal;
                this.flow = value;
                OnPropertyChanged();
                // The numeric field is set before this call because CalculateResult reads the
                // numeric fields, not the text.
                CalculateResult();
            }
        }

        public string Length
        {
            get
            {
                return this.length;
            }

            set
            {
                if (string.Equals(length, value, StringComparison.Ordinal))
                {
                    return;
                }

                decimal.TryParse(value, out var valueAsDecimal);
                this.lengthNumeric = valueAsDecimal;
                this.length = value;
                OnPropertyChanged();
                CalculateResult();
            }
        }

        public string Height
        {
            get
            {
                return this.height;
            }

            set
            {
                if (string.Equals(height, value, StringComparison.Ordinal))
                {
                    return;
                }

                decimal.TryParse(value, out var valueAsDecimal);
                this.heightNumeric = valueAsDecimal;
                this.height = value;
                OnPropertyChanged();
                CalculateResult();
            }
        }

        private void SetHoseMeasurements()
        {
            // Builds new Measurement objects each time, so any value changed through
            // HandleEditHose is lost here.
            HoseMeasurements = GetHoseMeasurements();
            SelectedHoseMeasurement = GetMiddleMeasurement(HoseMeasurements);
        }

        public override string ShareSubject =>
            LanguageResources.Friction_ShareSubject;

        public override void SetMeasurements()
        {
            // Order matters: the hose list depends on IsMetricSelected, and CalculateResult must
            // see the new selection, or it would compute with a hose value from the other unit
            // system.
            SetTitles();
            SetHoseMeasurements();
            CalculateResult();
            UpdateScrollView?.Invoke(this, SelectedHoseMeasurement);
        }

        public override void MetricToggled()
        {
            // Reads the text rather than the numeric fields; IsMetricSelected is taken as the new
            // state, so true means converting imperial values to metric.
            decimal.TryParse(Flow, out var flow);
            decimal.TryParse(Length, out var length);
            decimal.TryParse(Height, out var height);

            // Math.Round on a decimal rounds to a whole number with midpoint-to-even, so fractions
            // are lost on every toggle: 2.5 becomes 2 and 3.5 becomes 4. Each assignment goes
            // through its setter and so runs CalculateResult, up to three times here.
            Flow = Math.Round(
                IsMetricSelected ?
                UnitConversion.GallonsToLiters(flow) :
                UnitConversion.LitersToGallons(flow)).ToString();

            Length = Math.Round(
                IsMetricSelected ?
                UnitConversion.FeetToMeters(length) :
                UnitConversion.MetersToFeet(length)).ToString();

            Height = Math.Round(
                IsMetricSelected ?
                UnitConversion.FeetToMeters(height) :
                UnitConversion.MetersToFeet(height)).ToString();
        }

        public override void CalculateResult()
        {
            // Without a selected hose nothing is computed, and Result and ShareText keep their
            // previous values.
            if (!IsReadyForCalculation())
            {
                return;
            }

            var hose = SelectedHoseMeasurement.NumericValue;
            var flowGallons = this.flowNumeric;
            var lengthFeet = this.lengthNumeric;
            var heightFeet = this.heightNumeric;
            // Only flow, length and height are normalised; the hose value is passed as is, and
            // IsMetricSelected tells the coefficient lookup which units it is in.
            if (IsMetricSelected)
            {
                flowGallons = UnitConversion.LitersToGallons(flowNumeric);
                lengthFeet = UnitConversion.MetersToFeet(lengthNumeric);
                heightFeet = UnitConversion.MetersToFeet(heightNumeric);
            }

            // Friction term = coefficient / 1,000,000 × flow² × length, rounded to a whole number
            // with midpoint-to-even; then 0.5 per foot of height is added unrounded. Example: 200
            // gallons over 100 feet gives 40,000 × 100 / 1,000,000 = 4 × coefficient, and 10 feet
            // of height adds 5.
            var pressure = decimal.Round(UnitConversion.GetFrictionLoseCoefficient(hose, IsMetricSelected) / 1000000 * (flowGallons * flowGallons) * lengthFeet) + (0.5M * heightFeet);
            if (IsMetricSelected)
            {
                // Converted before the final rounding, so metric results are shown as whole bar.
                pressure = UnitConversion.PsiToBar(pressure);
            }
            // Rounds away from zero, so a half left by the height term goes up: 12 + 0.5 × 3 =
            // 13.5 shows as 14.
            Result = Math.Round(pressure, MidpointRounding.AwayFromZero).ToString();

            // Passes the on-screen values, not the imperial copies used in the formula.
            PopulateShareText(hose, flowNumeric, lengthNumeric, heightNumeric);
        }

        public override bool IsReadyForCalculation()
        {
            return SelectedHoseMeasurement != null;
        }

        private void SetTitles()
        {
            // Every label follows IsMetricSelected, so this must run again after a unit change.
            ResultUnits = IsMetricSelected ? LanguageResources.Friction_ResultUnitsMetric : LanguageResources.Friction_ResultUnitsImperial;
            HoseTitle = IsMetricSelected ? LanguageResources.Friction_HoseMetric : LanguageResources.Friction_HoseImperial;
            FlowTitle = IsMetricSelected ? LanguageResources.Friction_FlowMetric : LanguageResources.Friction_FlowImperial;
            LengthTitle = IsMetricSelected ? LanguageResources.Friction_LengthMetric : LanguageResources.Friction_LengthImperial;
            HeightTitle = IsMetricSelected ? LanguageResources.Friction_HeightMetric : LanguageResources.Friction_HeightImperial;
        }

        private void HandleEditHose(decimal measurement)
        {
            // Changes the selected item in place and expects a hose to be selected. Measurement
            // raises no change events, so only Result visibly updates, and the value lasts until
            // SetHoseMeasurements builds a new list.
            SelectedHoseMeasurement.NumericValue = measurement;
            CalculateResult();
        }

        public void HandleHoseSelected(Measurement measurement)
        {
            // Null may be assigned; CalculateResult then returns early and the previous Result
            // stays.
            SelectedHoseMeasurement = measurement;
            CalculateResult();
        }

        private ObservableCollection<Measurement> GetHoseMeasurements()
        {
            // Twelve entries in ascending order; the metric and imperial values pair by position,
            // so rebuilding after a toggle keeps the same count and order. IsBuffer and
            // IsHighlighted are left false.
            return new ObservableCollection<Measurement>
            {
                new Measurement{ NumericValue = IsMetricSelected ? 38M : 1.5M },
                new Measurement{ NumericValue = IsMetricSelected ? 45M : 1.75M },
                new Measurement{ NumericValue = IsMetricSelected ? 51M : 2M },
                new Measurement{ NumericValue = IsMetricSelected ? 64M : 2.5M },
                new Measurement{ NumericValue = IsMetricSelected ? 80M : 3M },
                new Measurement{ NumericValue = IsMetricSelected ? 93M : 3.5M },
                new Measurement{ NumericValue = IsMetricSelected ? 102M : 4M },
                new Measurement{ NumericValue = IsMetricSelected ? 127M : 5M },
                new Measurement{ NumericValue = IsMetricSelected ? 152M : 6M },
                new Measurement{ NumericValue = IsMetricSelected ? 184M : 7.25M },
                new Measurement{ NumericValue = IsMetricSelected ? 203M : 8M },
                new Measurement{ NumericValue = IsMetricSelected ? 304M : 12M },
            };
        }

        /// <summary>
        /// The values passed in are the ones on screen, in the units the labels name, and the
        /// result text is read from Result. Call this only after Result is set.
        /// </summary>
        private void PopulateShareText(decimal hose, decimal flow, decimal length, decimal height)
        {
            var builder = new StringBuilder();
            builder.AppendLine(LanguageResources.Friction_ShareSubject);
            // Each resource template has its placeholder replaced with the value's default
            // ToString, so a decimal prints with its own scale and the current culture's
            // separator.
            builder.AppendLine((IsMetricSelected ? LanguageResources.Friction_ShareHoseMetric : LanguageResources.Friction_ShareHoseImperial)
                .Replace("{hose}", hose.ToString()));

            builder.AppendLine((IsMetricSelected ? LanguageResources.Friction_ShareFlowMetric : LanguageResources.Friction_ShareFlowImperial)
                .Replace("{flow}", flow.ToString()));

            builder.AppendLine((IsMetricSelected ? LanguageResources.Friction_ShareLengthMetric : LanguageResources.Friction_ShareLengthImperial)
                .Replace("{length}", length.ToString()));

            builder.AppendLine((IsMetricSelected ? LanguageResources.Friction_ShareElevationMetric : LanguageResources.Friction_ShareElevationImperial)
                .Replace("{height}", height.ToString()));

            // Result is already formatted text, so it is inserted without conversion.
            builder.AppendLine((IsMetricSelected ? LanguageResources.Friction_ShareResultMetric : LanguageResources.Friction_ShareResultImperial)
                .Replace("{result}", this.Result));

            ShareText = builder.ToString();
        }
    }
}
