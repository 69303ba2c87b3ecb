/*
 * Computes foam quantities for post-extinguishment and vapor suppression, either for a round tank
 * or for a rectangular area. It keeps three things as bindable properties: the text the user
 * types, the parsed numbers, and every result. Each input setter parses its text and calls
 * CalculateResult, which runs four steps in order: a readiness check for the current workflow,
 * CalculateAllResults, SetResultDisplays to format result strings, and PopulateShareText to
 * rebuild the share body. Two result sets are computed side by side from the same surface area and
 * solution flow: the Afff set uses the chosen concentrate percentage, the Vsp set a fixed 6%.
 * Toggle commands flip the workflow or the application rate and then recalculate; metric mode
 * converts finished results, not the inputs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Input;
using SolvoTra.Forms.Configuration;
using SolvoTra.Forms.Helpers;
using SolvoTra.Forms.Resources;
using Command = MvvmHelpers.Commands.Command;
using Xamarin.Forms;
using MvvmHelpers;

namespace SolvoTra.Forms.Features.Calculators
{
    /// <summary>
    /// View model for the extinguisher calculator page. IsMetricSelected and ShareText are not
    /// declared here and come from CalculatorViewModel, whose CalculateResult,
    /// IsReadyForCalculation, SetMeasurements, MetricToggled and ShareSubject members this class
    /// overrides.
    /// </summary>
    public class ExtinguisherCalculatorPageViewModel : CalculatorViewModel
    {
        /// <summary>
        /// Raw text as entered in the input fields, kept apart from the parsed values so each field
        /// shows exactly what was typed, including text that failed to parse.
        /// </summary>
        private string tankDiameter;
        private string width;
        private string length;
        private string applicationTime;
        private string hoursOfProtection;

        /// <summary>
        /// Parsed copies of the inputs above; an unparsable entry leaves 0 here, which
        /// IsReadyForCalculation treats as not ready.
        /// </summary>
        private decimal tankDiameterNumeric;
        private decimal widthNumeric;
        private decimal lengthNumeric;
        private decimal applicationTimeNumeric;
        private decimal hoursOfProtectionNumeric;

        /// <summary>
        /// Calculated outputs, rewritten by CalculateAllResults on every calculation that passes
        /// the readiness check; most of the paired *Display strings are filled afterwards by
        /// SetResultDisplays, the MakeEvery strings by CalculateAllResults and the titles by
        /// SetTitles.
        /// </summary>
        private decimal sfsa;
        private decimal solutionFlow;
        private string solutionFlowDisplay;
        private decimal fcPerApplicationAfff;
        private decimal fcPerApplicationVsp;
        private string fcPerApplicationDisplayAfff;
        private string fcPerApplicationDisplayVsp;
        private decimal fcVaporSupressionAfff;
        private decimal fcVaporSupressionVsp;
        private decimal totalFlowAfff;
        private decimal totalFlowVsp;
        private decimal gallonsAfff;
        private decimal gallonsVsp;
        private decimal volumeInchesAfff;
        private decimal volumeInchesVsp;
        private decimal volumeFeetAfff;
        private decimal volumeFeetVsp;
        private decimal minutesOfProtection;
        private decimal applicationsAfff;
        private string applicationsAfffDisplay;
        private decimal applicationsVsp;
        private string applicationsVspDisplay;
        private decimal fcNeededAfff;
        private string fcNeededAfffDisplay;
        private decimal fcNeededVsp;
        private string fcNeededVspDisplay;
        private decimal totalVolumeFlowedAfff;
        private string totalVolumeFlowedAfffDisplay;
        private decimal totalVolumeFlowedVsp;
        private string totalVolumeFlowedVspDisplay;
        private decimal totalInchesAddedAfff;
        private decimal totalInchesAddedVsp;
        private decimal totalFeetAddedAfff;
        private string totalFeetAddedAfffDisplay;
        private decimal totalFeetAddedVsp;
        private string totalFeetAddedVspDisplay;
        private decimal everyMinutesAfff;
        private decimal everyMinutesVsp;
        private decimal everyHoursAfff;
        private decimal everyHoursVsp;
        private string makeEveryAfff;
        private string makeEveryVsp;
        private string totalVolumeAddedInInchesTitle;
        private string totalVolumeAddedInFeetTitle;

        /// <summary>
        /// User selections: tank-diameter workflow versus width-and-length workflow, which of the
        /// two application rates, and the concentrate option index.
        /// </summary>
        private bool isTankSizeWorkflowSelected;
        private bool isRateOneSelected;
        private bool isVspSelected;
        /// <summary>
        /// Index into FcOptions; SelectedFcOption maps it to a fraction.
        /// </summary>
        private int selectedFcOptionIndex;
        /// <summary>
        /// Rate multiplied by SFSA to give SolutionFlow; HandleApplicationRateSelected switches it
        /// between 0.1 and 0.2.
        /// </summary>
        private decimal applicationRate;
        private string applicationRateTitle;
        private string tankDiameterTitle;
        private string widthTitle;
        private string lengthTitle;
        private string solutionFlowTitle;
        private string fcPerApplicationTitle;

        /// <summary>
        /// Created once in the constructor; their setters notify only if a different instance is
        /// assigned.
        /// </summary>
        private ICommand workflowSelectedCommand;
        private ICommand fcOptionSelectedCommand;
        private ICommand applicationRateSelectedCommand;

        /// <summary>
        /// Sets defaults: a 150 diameter tank, a 100 by 100 area, 10 minute applications, 8 hours
        /// of protection, rate 0.1, imperial units and the tank workflow. The concentrate index
        /// keeps its default 0, the "1%" option. It then wires the three commands.
        /// </summary>
        public ExtinguisherCalculatorPageViewModel(IAppManager appManager) : base(appManager)
        {
            // Each string assignment below runs CalculateResult while the workflow flag is still
            // false, so readiness checks width and length. The first assignment to pass is
            // HoursOfProtection, which calculates the area workflow while ApplicationRate is still
            // 0. Setting ApplicationRate and the workflow flag afterwards does not recalculate by
            // itself.
            TankDiameter = "150";
            Width = "100";
            Length = "100";
            ApplicationTime = "10";
            HoursOfProtection = "8";
            ApplicationRate = 0.1M;
            IsVspSelected = false;
            IsRateOneSelected = true;
            IsMetricSelected = false;
            IsTankSizeWorkflowSelected = true;

            // The concentrate command is typed for a string parameter; the rate and workflow
            // commands are plain commands.
            ApplicationRateSelectedCommand = new Command(HandleApplicationRateSelected);
            WorkflowSelectedCommand = new Command(HandleWorkflowSelected);
            FcOptionSelectedCommand = new MvvmHelpers.Commands.Command<string>(HandleFoamConcentrateSelected);
        }

        /// <summary>
        /// Surface area from the entered dimensions. This and the other result properties share one
        /// pattern: an equal value returns early so no PropertyChanged fires; otherwise the field
        /// is stored and the change raised. None of them trigger a recalculation.
        /// </summary>
        public decimal SFSA
        {
            get => sfsa;
            set
            {
                if (decimal.Equals(sfsa, value)) return;
                sfsa = value;
                OnPropertyChanged(nameof(SFSA));
            }
        }
        public decimal SolutionFlow
        {
            get => solutionFlow;
            set
            {
                if (decimal.Equals(solutionFlow, value)) return;
                solutionFlow = value;
                OnPropertyChanged(nameof(SolutionFlow));
            }
        }
        public string SolutionFlowDisplay
        {
            get => solutionFlowDisplay;
            set
            {
                if (string.Equals(solutionFlowDisplay, value, StringComparison.Ordinal)) return;
                solutionFlowDisplay = value;
                OnPropertyChanged(nameof(SolutionFlowDisplay));
            }
        }
        /// <summary>
        /// Concentrate flow per application at the chosen percentage; in metric mode
        /// CalculateAllResults overwrites it with a converted, rounded value.
        /// </summary>
        public decimal FcPerApplicationAfff
        {
            get => fcPerApplicationAfff;
            set
            {
                if (decimal.Equals(fcPerApplicationAfff, value)) return;
                fcPerApplicationAfff = value;
                OnPropertyChanged(nameof(FcPerApplicationAfff));
            }
        }
        public decimal FcPerApplicationVsp
        {
            get => fcPerApplicationVsp;
            set
            {
                if (decimal.Equals(fcPerApplicationVsp, value)) return;
                fcPerApplicationVsp = value;
                OnPropertyChanged(nameof(FcPerApplicationVsp));
            }
        }
        public string FcPerApplicationDisplayAfff
        {
            get => fcPerApplicationDisplayAfff;
            set
            {
                if (string.Equals(fcPerApplicationDisplayAfff, value, StringComparison.Ordinal)) return;
                fcPerApplicationDisplayAfff = value;
                OnPropertyChanged(nameof(FcPerApplicationDisplayAfff));
            }
        }
        public string FcPerApplicationDisplayVsp
        {
            get => fcPerApplicationDisplayVsp;
            set
            {
                if (string.Equals(fcPerApplicationDisplayVsp, value, StringComparison.Ordinal)) return;
                fcPerApplicationDisplayVsp = value;
                OnPropertyChanged(nameof(FcPerApplicationDisplayVsp));
            }
        }
        /// <summary>
        /// Concentrate used over one application: application minutes times the per-application
        /// concentrate flow, e.g. 10 * 18 = 180 with the defaults.
        /// </summary>
        public decimal FcVaporSupressionAfff
        {
            get => fcVaporSupressionAfff;
            set
            {
                if (decimal.Equals(fcVaporSupressionAfff, value)) return;
                fcVaporSupressionAfff = value;
                OnPropertyChanged(nameof(FcVaporSupressionAfff));
            }
        }
        public decimal FcVaporSupressionVsp
        {
            get => fcVaporSupressionVsp;
            set
            {
                if (decimal.Equals(fcVaporSupressionVsp, value)) return;
                fcVaporSupressionVsp = value;
                OnPropertyChanged(nameof(FcVaporSupressionVsp));
            }
        }
        /// <summary>
        /// Solution flowed during one application: SolutionFlow times application minutes, e.g.
        /// 1766 * 10 = 17660.
        /// </summary>
        public decimal TotalFlowAfff
        {
            get => totalFlowAfff;
            set
            {
                if (decimal.Equals(totalFlowAfff, value)) return;
                totalFlowAfff = value;
                OnPropertyChanged(nameof(TotalFlowAfff));
            }
        }
        public decimal TotalFlowVsp
        {
            get => totalFlowVsp;
            set
            {
                if (decimal.Equals(totalFlowVsp, value)) return;
                totalFlowVsp = value;
                OnPropertyChanged(nameof(TotalFlowVsp));
            }
        }
        /// <summary>
        /// SFSA multiplied by 0.62; used as the divisor for the VolumeInches and TotalInchesAdded
        /// values.
        /// </summary>
        public decimal GallonsAfff
        {
            get => gallonsAfff;
            set
            {
                if (decimal.Equals(gallonsAfff, value)) return;
                gallonsAfff = value;
                OnPropertyChanged(nameof(GallonsAfff));
            }
        }
        public decimal GallonsVsp
        {
            get => gallonsVsp;
            set
            {
                if (decimal.Equals(gallonsVsp, value)) return;
                gallonsVsp = value;
                OnPropertyChanged(nameof(GallonsVsp));
            }
        }
        /// <summary>
        /// One application's flow over GallonsAfff, left unrounded: 17660 / 10950.75 = 1.61 with
        /// the defaults. VolumeFeetAfff divides it by 12.
        /// </summary>
        public decimal VolumeInchesAfff
        {
            get => volumeInchesAfff;
            set
            {
                if (decimal.Equals(volumeInchesAfff, value)) return;
                volumeInchesAfff = value;
                OnPropertyChanged(nameof(VolumeInchesAfff));
            }
        }
        public decimal VolumeInchesVsp
        {
            get => volumeInchesVsp;
            set
            {
                if (decimal.Equals(volumeInchesVsp, value)) return;
                volumeInchesVsp = value;
                OnPropertyChanged(nameof(VolumeInchesVsp));
            }
        }
        public decimal VolumeFeetAfff
        {
            get => volumeFeetAfff;
            set
            {
                if (decimal.Equals(volumeFeetAfff, value)) return;
                volumeFeetAfff = value;
                OnPropertyChanged(nameof(VolumeFeetAfff));
            }
        }
        public decimal VolumeFeetVsp
        {
            get => volumeFeetVsp;
            set
            {
                if (decimal.Equals(volumeFeetVsp, value)) return;
                volumeFeetVsp = value;
                OnPropertyChanged(nameof(VolumeFeetVsp));
            }
        }
        /// <summary>
        /// Hours of protection times 60; the span that is divided into application cycles.
        /// </summary>
        public decimal MinutesOfProtection
        {
            get => minutesOfProtection;
            set
            {
                if (decimal.Equals(minutesOfProtection, value)) return;
                minutesOfProtection = value;
                OnPropertyChanged(nameof(MinutesOfProtection));
            }
        }
        /// <summary>
        /// Number of application cycles that fit in MinutesOfProtection, rounded to a whole number.
        /// </summary>
        public decimal ApplicationsAfff
        {
            get => applicationsAfff;
            set
            {
                if (decimal.Equals(applicationsAfff, value)) return;
                applicationsAfff = value;
                OnPropertyChanged(nameof(ApplicationsAfff));
            }
        }
        public string ApplicationsAfffDisplay
        {
            get => applicationsAfffDisplay;
            set
            {
                if (string.Equals(applicationsAfffDisplay, value, StringComparison.Ordinal)) return;
                applicationsAfffDisplay = value;
                OnPropertyChanged(nameof(ApplicationsAfffDisplay));
            }

        }
        public decimal ApplicationsVsp
        {
            get => applicationsVsp;
            set
            {
                if (decimal.Equals(applicationsVsp, value)) return;
                applicationsVsp = value;
                OnPropertyChanged(nameof(ApplicationsVsp));
            }
        }
        public string ApplicationsVspDisplay
        {
            get => applicationsVspDisplay;
            set
            {
                if (string.Equals(applicationsVspDisplay, value, StringComparison.Ordinal)) return;
                applicationsVspDisplay = value;
                OnPropertyChanged(nameof(ApplicationsVspDisplay));
            }

        }
        /// <summary>
        /// Concentrate over the whole protection time: one application's concentrate use times
        /// applications, rounded.
        /// </summary>
        public decimal FcNeededAfff
        {
            get => fcNeededAfff;
            set
            {
                if (decimal.Equals(fcNeededAfff, value)) return;
                fcNeededAfff = value;
                OnPropertyChanged(nameof(FcNeededAfff));
            }
        }
        public string FcNeededAfffDisplay
        {
            get => fcNeededAfffDisplay;
            set
            {
                if (string.Equals(fcNeededAfffDisplay, value, StringComparison.Ordinal)) return;
                fcNeededAfffDisplay = value;
                OnPropertyChanged(nameof(FcNeededAfffDisplay));
            }
        }
        public decimal FcNeededVsp
        {
            get => fcNeededVsp;
            set
            {
                if (decimal.Equals(fcNeededVsp, value)) return;
                fcNeededVsp = value;
                OnPropertyChanged(nameof(FcNeededVsp));
            }
        }
        public string FcNeededVspDisplay
        {
            get => fcNeededVspDisplay;
            set
            {
                if (string.Equals(fcNeededVspDisplay, value, StringComparison.Ordinal)) return;
                fcNeededVspDisplay = value;
                OnPropertyChanged(nameof(FcNeededVspDisplay));
            }
        }
        /// <summary>
        /// One application's total flow times the number of applications, rounded.
        /// </summary>
        public decimal TotalVolumeFlowedAfff
        {
            get => totalVolumeFlowedAfff;
            set
            {
                if (decimal.Equals(totalVolumeFlowedAfff, value)) return;
                totalVolumeFlowedAfff = value;
                OnPropertyChanged(nameof(TotalVolumeFlowedAfff));
            }
        }
        public string TotalVolumeFlowedAfffDisplay
        {
            get => totalVolumeFlowedAfffDisplay;
            set
            {
                if (string.Equals(totalVolumeFlowedAfffDisplay, value, StringComparison.Ordinal)) return;
                totalVolumeFlowedAfffDisplay = value;
                OnPropertyChanged(nameof(TotalVolumeFlowedAfffDisplay));
            }
        }
        public decimal TotalVolumeFlowedVsp
        {
            get => totalVolumeFlowedVsp;
            set
            {
                if (decimal.Equals(totalVolumeFlowedVsp, value)) return;
                totalVolumeFlowedVsp = value;
                OnPropertyChanged(nameof(TotalVolumeFlowedVsp));
            }
        }
        public string TotalVolumeFlowedVspDisplay
        {
            get => totalVolumeFlowedVspDisplay;
            set
            {
                if (string.Equals(totalVolumeFlowedVspDisplay, value, StringComparison.Ordinal)) return;
                totalVolumeFlowedVspDisplay = value;
                OnPropertyChanged(nameof(TotalVolumeFlowedVspDisplay));
            }
        }
        /// <summary>
        /// Rounded added depths; the feet value is derived from the already rounded inches value,
        /// not from the exact ratio.
        /// </summary>
        public decimal TotalInchesAddedAfff
        {
            get => totalInchesAddedAfff;
            set
            {
                if (decimal.Equals(totalInchesAddedAfff, value)) return;
                totalInchesAddedAfff = value;
                OnPropertyChanged(nameof(TotalInchesAddedAfff));
            }
        }
        public decimal TotalInchesAddedVsp
        {
            get => totalInchesAddedVsp;
            set
            {
                if (decimal.Equals(totalInchesAddedVsp, value)) return;
                totalInchesAddedVsp = value;
                OnPropertyChanged(nameof(TotalInchesAddedVsp));
            }
        }
        public decimal TotalFeetAddedAfff
        {
            get => totalFeetAddedAfff;
            set
            {
                if (decimal.Equals(totalFeetAddedAfff, value)) return;
                totalFeetAddedAfff = value;
                OnPropertyChanged(nameof(TotalFeetAddedAfff));
            }
        }
        public string TotalFeetAddedAfffDisplay
        {
            get => totalFeetAddedAfffDisplay;
            set
            {
                if (string.Equals(totalFeetAddedAfffDisplay, value, StringComparison.Ordinal)) return;
                totalFeetAddedAfffDisplay = value;
                OnPropertyChanged(nameof(TotalFeetAddedAfffDisplay));
            }
        }
        public decimal TotalFeetAddedVsp
        {
            get => totalFeetAddedVsp;
            set
            {
                if (decimal.Equals(totalFeetAddedVsp, value)) return;
                totalFeetAddedVsp = value;
                OnPropertyChanged(nameof(TotalFeetAddedVsp));
            }
        }
        public string TotalFeetAddedVspDisplay
        {
            get => totalFeetAddedVspDisplay;
            set
            {
                if (string.Equals(totalFeetAddedVspDisplay, value, StringComparison.Ordinal)) return;
                totalFeetAddedVspDisplay = value;
                OnPropertyChanged(nameof(TotalFeetAddedVspDisplay));
            }
        }
        /// <summary>
        /// Minutes between application starts, MinutesOfProtection divided by applications;
        /// formatted into MakeEveryAfff and MakeEveryVsp.
        /// </summary>
        public decimal EveryMinutesAfff
        {
            get => everyMinutesAfff;
            set
            {
                if (decimal.Equals(everyMinutesAfff, value)) return;
                everyMinutesAfff = value;
                OnPropertyChanged(nameof(EveryMinutesAfff));
            }
        }
        public decimal EveryMinutesVsp
        {
            get => everyMinutesVsp;
            set
            {
                if (decimal.Equals(everyMinutesVsp, value)) return;
                everyMinutesVsp = value;
                OnPropertyChanged(nameof(EveryMinutesVsp));
            }
        }
        public decimal EveryHoursAfff
        {
            get => everyHoursAfff;
            set
            {
                if (decimal.Equals(everyHoursAfff, value)) return;
                everyHoursAfff = value;
                OnPropertyChanged(nameof(EveryHoursAfff));
            }
        }
        public decimal EveryHoursVsp
        {
            get => everyHoursVsp;
            set
            {
                if (decimal.Equals(everyHoursVsp, value)) return;
                everyHoursVsp = value;
                OnPropertyChanged(nameof(EveryHoursVsp));
            }
        }
        /// <summary>
        /// Interval text of the form "Xh Ym". It is built in CalculateAllResults rather than
        /// SetResultDisplays and goes straight into the share text.
        /// </summary>
        public string MakeEveryAfff
        {
            get => makeEveryAfff;
            set
            {
                if (string.Equals(makeEveryAfff, value, StringComparison.Ordinal)) return;
                makeEveryAfff = value;
                OnPropertyChanged(nameof(MakeEveryAfff));
            }
        }
        public string MakeEveryVsp
        {
            get => makeEveryVsp;
            set
            {
                if (string.Equals(makeEveryVsp, value, StringComparison.Ordinal)) return;
                makeEveryVsp = value;
                OnPropertyChanged(nameof(MakeEveryVsp));
            }
        }
        /// <summary>
        /// Unit labels, "in" or "mm" and "ft" or "m", assigned by SetTitles.
        /// </summary>
        public string TotalVolumeAddedInInchesTitle
        {
            get => totalVolumeAddedInInchesTitle;
            set
            {
                if (string.Equals(totalVolumeAddedInInchesTitle, value, StringComparison.Ordinal)) return;
                totalVolumeAddedInInchesTitle = value;
                OnPropertyChanged(nameof(TotalVolumeAddedInInchesTitle));
            }
        }
        public string TotalVolumeAddedInFeetTitle
        {
            get => totalVolumeAddedInFeetTitle;
            set
            {
                if (string.Equals(totalVolumeAddedInFeetTitle, value, StringComparison.Ordinal)) return;
                totalVolumeAddedInFeetTitle = value;
                OnPropertyChanged(nameof(TotalVolumeAddedInFeetTitle));
            }
        }
        /// <summary>
        /// Chooses between the tank diameter input and the width and length inputs. The setter does
        /// not recalculate, so HandleWorkflowSelected calls CalculateResult itself.
        /// </summary>
        public bool IsTankSizeWorkflowSelected
        {
            get => isTankSizeWorkflowSelected;
            set
            {
                if (isTankSizeWorkflowSelected == value) return;
                isTankSizeWorkflowSelected = value;
                OnPropertyChanged(nameof(IsTankSizeWorkflowSelected));
            }
        }
        /// <summary>
        /// True for the 0.1 rate and false for 0.2; kept in step with ApplicationRate by
        /// HandleApplicationRateSelected, not by this setter.
        /// </summary>
        public bool IsRateOneSelected
        {
            get => isRateOneSelected;
            set
            {
                if (isRateOneSelected == value) return;
                isRateOneSelected = value;
                OnPropertyChanged(nameof(IsRateOneSelected));
            }
        }
        public bool IsVspSelected
        {
            get => isVspSelected;
            set
            {
                if (isVspSelected == value) return;
                isVspSelected = value;
                OnPropertyChanged(nameof(IsVspSelected));
            }
        }

        /// <summary>
        /// Builds a new list on every read; positions 0, 1 and 2 must stay aligned with the cases
        /// in SelectedFcOption.
        /// </summary>
        public List<string> FcOptions => new List<string>() { "1%", "3%", "6%" };
        /// <summary>
        /// Setting the same index again raises nothing.
        /// </summary>
        public int SelectedFcOptionIndex
        {
            get => selectedFcOptionIndex;
            set
            {
                if (selectedFcOptionIndex == value) return;
                selectedFcOptionIndex = value;
                // SelectedFcOption is computed from the index, so its change is raised here as
                // well. The setter does not recalculate; that is left to FcOptionSelectedCommand.
                OnPropertyChanged(nameof(SelectedFcOption));
                OnPropertyChanged(nameof(SelectedFcOptionIndex));
            }
        }
        /// <summary>
        /// Maps the option index to a fraction, e.g. index 1 gives 0.03. Any other index, such as
        /// -1, yields 0, which makes every Afff concentrate amount 0.
        /// </summary>
        public decimal SelectedFcOption
        {
            get
            {
                var fcValue = 0.0M;

                switch (SelectedFcOptionIndex)
                {
                    case 0:
                        fcValue = 0.01M;
                        break;
                    case 1:
                        fcValue = 0.03M;
                        break;
                    case 2:
                        fcValue = 0.06M;
                        break;
                }

                return fcValue;
            }
        }
        /// <summary>
        /// Rate applied to SFSA; this setter only notifies and does not recalculate.
        /// </summary>
        public decimal ApplicationRate
        {
            get => applicationRate;
            set
            {
                if (decimal.Equals(applicationRate, value)) return;
                applicationRate = value;
                OnPropertyChanged(nameof(ApplicationRate));
            }
        }
        /// <summary>
        /// Fixed minutes added to each application time to form one cycle: 27 for Afff, 120 for
        /// Vsp. With a positive application time, the cycle divisor in CalculateAllResults is never
        /// zero.
        /// </summary>
        public decimal DrainTimeAfff => 27M;
        public decimal DrainTimeVsp => 120M;
        /// <summary>
        /// Input setters parse the text, store it, notify and recalculate. decimal.TryParse uses
        /// the current culture; on failure the numeric copy becomes 0, readiness fails, and the
        /// earlier results stay on screen.
        /// </summary>
        public string TankDiameter
        {
            get => tankDiameter;
            set
            {
                if (string.Equals(tankDiameter, value, StringComparison.Ordinal)) return;
                // The TryParse return value is not checked; a failed parse still assigns
                // validatedValue, which is then 0.
                decimal.TryParse(value, out decimal validatedValue);
                tankDiameterNumeric = validatedValue;
                tankDiameter = value;
                OnPropertyChanged(nameof(TankDiameter));
                // The numeric copy is already updated at this point, so the calculation sees the
                // new value.
                CalculateResult();
            }
        }
        /// <summary>
        /// Width and Length feed only the area workflow; they are also copied as typed into that
        /// workflow's share text.
        /// </summary>
        public string Width
        {
            get => width;
            set
            {
                if (string.Equals(width, value, StringComparison.Ordinal)) return;
                decimal.TryParse(value, out decimal validatedValue);
                widthNumeric = validatedValue;
                width = value;
                OnPropertyChanged(nameof(Width));
                CalculateResult();
            }
        }
        public string Length
        {
            get => length;
            set
            {
                if (string.Equals(length, value, StringComparison.Ordinal)) return;
                decimal.TryParse(value, out decimal validatedValue);
                lengthNumeric = validatedValue;
                length = value;
                OnPropertyChanged(nameof(Length));
                CalculateResult();
            }
        }
        /// <summary>
        /// Minutes per application; every formula uses it, so both workflows require it to be
        /// positive.
        /// </summary>
        public string ApplicationTime
        {
            get => applicationTime;
            set
            {
                if (string.Equals(applicationTime, value, StringComparison.Ordinal)) return;
                decimal.TryParse(value, out decimal validatedValue);
                applicationTimeNumeric = validatedValue;
                applicationTime = value;
                OnPropertyChanged(nameof(ApplicationTime));
                CalculateResult();
            }
        }
        /// <summary>
        /// Multiplied by 60 in CalculateAllResults to get MinutesOfProtection.
        /// </summary>
        public string HoursOfProtection
        {
            get => hoursOfProtection;
            set
            {
                if (string.Equals(hoursOfProtection, value, StringComparison.Ordinal)) return;
                decimal.TryParse(value, out decimal validatedValue);
                hoursOfProtectionNumeric = validatedValue;
                hoursOfProtection = value;
                OnPropertyChanged(nameof(HoursOfProtection));
                CalculateResult();
            }
        }

        /// <summary>
        /// Localized input and result labels, switched between metric and imperial resources by
        /// SetTitles.
        /// </summary>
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
        public string TankDiameterTitle
        {
            get => tankDiameterTitle;
            set
            {
                if (string.Equals(tankDiameterTitle, value, StringComparison.Ordinal)) return;
                tankDiameterTitle = value;
                OnPropertyChanged(nameof(TankDiameterTitle));
            }
        }
        public string WidthTitle
        {
            get => widthTitle;
            set
            {
                if (string.Equals(widthTitle, value, StringComparison.Ordinal)) return;
                widthTitle = value;
                OnPropertyChanged(nameof(WidthTitle));
            }
        }
        public string LengthTitle
        {
            get => lengthTitle;
            set
            {
                if (string.Equals(lengthTitle, value, StringComparison.Ordinal)) return;
                lengthTitle = value;
                OnPropertyChanged(nameof(LengthTitle));
            }
        }
        public string SolutionFlowTitle
        {
            get => solutionFlowTitle;
            set
            {
                if (string.Equals(solutionFlowTitle, value, StringComparison.Ordinal)) return;
                solutionFlowTitle = value;
                OnPropertyChanged(nameof(SolutionFlowTitle));
            }
        }
        public string FcPerApplicationTitle
        {
            get => fcPerApplicationTitle;
            set
            {
                if (string.Equals(fcPerApplicationTitle, value, StringComparison.Ordinal)) return;
                fcPerApplicationTitle = value;
                OnPropertyChanged(nameof(FcPerApplicationTitle));
            }
        }

        /// <summary>
        /// Fixed subject used when sharing; the share body itself opens with the localized
        /// Extinguisher_ShareSubject.
        /// </summary>
        public override string ShareSubject => "Post Extinguishment and Vapor Suppression";

        public ICommand WorkflowSelectedCommand
        {
            get => workflowSelectedCommand;
            set
            {
                if (Equals(workflowSelectedCommand, value)) return;
                workflowSelectedCommand = value;
                OnPropertyChanged(nameof(WorkflowSelectedCommand));
            }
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
        public ICommand ApplicationRateSelectedCommand
        {
            get => applicationRateSelectedCommand;
            set
            {
                if (Equals(applicationRateSelectedCommand, value)) return;
                applicationRateSelectedCommand = value;
                OnPropertyChanged(nameof(ApplicationRateSelectedCommand));
            }
        }

        /// <summary>
        /// Flips between the tank and area workflows. If the newly selected workflow's inputs are
        /// not all positive, CalculateResult returns early and the previous workflow's results
        /// remain.
        /// </summary>
        void HandleWorkflowSelected()
        {
            IsTankSizeWorkflowSelected = !IsTankSizeWorkflowSelected;
            CalculateResult();
        }
        /// <summary>
        /// Toggles between the two application rates and recalculates, because neither the flag
        /// setter nor the ApplicationRate setter triggers a calculation.
        /// </summary>
        void HandleApplicationRateSelected(object obj)
        {
            IsRateOneSelected = !IsRateOneSelected;
            // Flag and rate are set together, so after a toggle a true flag always means 0.1 and a
            // false flag 0.2.
            ApplicationRate = IsRateOneSelected ? 0.1M : 0.2M;
            CalculateResult();
        }
        /// <summary>
        /// Recalculates with whatever SelectedFcOptionIndex holds when the command runs; the Afff
        /// concentrate amounts follow that index, the Vsp ones do not.
        /// </summary>
        void HandleFoamConcentrateSelected(string fcPercent)
        {
            CalculateResult();
        }

        /// <summary>
        /// Entry point for every recalculation. Order matters: SetResultDisplays formats the
        /// numbers CalculateAllResults just wrote, and PopulateShareText reads those numbers and
        /// the MakeEvery strings.
        /// </summary>
        public override void CalculateResult()
        {
            // Returns without touching any result, so outputs from the last successful calculation
            // stay in place.
            if (!IsReadyForCalculation())
                return;

            CalculateAllResults();
            SetResultDisplays();

            PopulateShareText();

        }

        /// <summary>
        /// Requires positive parsed values for the inputs the active workflow uses. The tank
        /// workflow needs tank diameter; the area workflow needs width and length; both need
        /// application time and hours of protection. Empty, unparsable, zero and negative entries
        /// all fail.
        /// </summary>
        public override bool IsReadyForCalculation()
        {
            if (IsTankSizeWorkflowSelected)
            {
                return tankDiameterNumeric > 0M
                    && applicationTimeNumeric > 0M
                    && hoursOfProtectionNumeric > 0M;
            }
            else
            {
                return widthNumeric > 0M
                    && lengthNumeric > 0M
                    && applicationTimeNumeric > 0M
                    && hoursOfProtectionNumeric > 0M;
            }
        }

        /// <summary>
        /// Refreshes unit labels and results; SetTitles is only called from here, so until this
        /// runs the title properties stay null.
        /// </summary>
        public override void SetMeasurements()
        {
            SetTitles();
            CalculateResult();
        }
        /// <summary>
        /// Computes every result from the parsed inputs as entered, then converts selected results
        /// in place when metric is on. With the defaults (tank 150, rate 0.1, 1%, 10 minutes, 8
        /// hours): SFSA = 75 * 75 * 3.14 = 17662.5, SolutionFlow = 1766, FcPerApplicationAfff =
        /// round(17.66) = 18, ApplicationsAfff = 13, FcNeededAfff = 2340. The Vsp set gets
        /// FcPerApplicationVsp = round(105.96) = 106 and ApplicationsVsp = 4.
        /// </summary>
        void CalculateAllResults()
        {
            // Tank area is pi times radius squared, with pi as 3.14 and the radius half the
            // diameter; the area workflow uses width times length. Very large entries can overflow
            // decimal and throw OverflowException out of the input setter that triggered the
            // calculation.
            if (IsTankSizeWorkflowSelected)
                SFSA = ((tankDiameterNumeric / 2M) * (tankDiameterNumeric / 2M)) * 3.14M;
            else
                SFSA = widthNumeric * lengthNumeric;

            // Math.Round on decimal rounds to a whole number with midpoints to even, so 1766.25
            // becomes 1766 and 0.5 becomes 0. Every later value builds on these rounded figures,
            // not on the exact products.
            SolutionFlow = Math.Round(SFSA * ApplicationRate);
            FcPerApplicationAfff = Math.Round(SolutionFlow * SelectedFcOption);
            FcVaporSupressionAfff = applicationTimeNumeric * FcPerApplicationAfff;
            TotalFlowAfff = SolutionFlow * applicationTimeNumeric;
            // The guards below return 0 instead of throwing DivideByZeroException when the area,
            // and so GallonsAfff, is 0.
            GallonsAfff = SFSA * 0.62M;
            VolumeInchesAfff = GallonsAfff == 0M ? 0M : TotalFlowAfff / GallonsAfff;
            VolumeFeetAfff = VolumeInchesAfff / 12M;
            MinutesOfProtection = hoursOfProtectionNumeric * 60M;
            // Protection minutes divided by one cycle of application time plus drain time, then
            // rounded: 480 / (10 + 27) = 12.97 gives 13. The zero guard fires only if both terms
            // are 0, which the fixed drain time rules out.
            ApplicationsAfff = applicationTimeNumeric == 0M && DrainTimeAfff == 0M ? 0M : Math.Round(MinutesOfProtection / (applicationTimeNumeric + DrainTimeAfff));
            TotalVolumeFlowedAfff = Math.Round(TotalFlowAfff * ApplicationsAfff);
            FcNeededAfff = Math.Round(FcVaporSupressionAfff * ApplicationsAfff);
            // Rounded flowed volume over GallonsAfff: with the defaults, 229580 / 10950.75 = 20.96
            // gives 21 inches, and then 21 / 12 = 1.75 gives 2 feet.
            TotalInchesAddedAfff = GallonsAfff == 0M ? 0M : Math.Round(TotalVolumeFlowedAfff / GallonsAfff);
            TotalFeetAddedAfff = Math.Round(TotalInchesAddedAfff / 12M);
            // Left unrounded: 480 / 13 = 36.92 minutes between applications.
            EveryMinutesAfff = ApplicationsAfff == 0M ? 0M : MinutesOfProtection / ApplicationsAfff;

            // Vsp always uses 6% regardless of SelectedFcOption, while sharing SFSA and
            // SolutionFlow with the Afff set.
            FcPerApplicationVsp = Math.Round(SolutionFlow * 0.06M);
            FcVaporSupressionVsp = applicationTimeNumeric * FcPerApplicationVsp;
            // Same formula as TotalFlowAfff, so the two always hold equal values.
            TotalFlowVsp = SolutionFlow * applicationTimeNumeric;
            GallonsVsp = SFSA * 0.62M;
            VolumeInchesVsp = GallonsVsp == 0M ? 0M : TotalFlowVsp / GallonsVsp;
            VolumeFeetVsp = VolumeInchesVsp / 12M;
            MinutesOfProtection = hoursOfProtectionNumeric * 60M;
            // The longer drain time gives fewer cycles: 480 / (10 + 120) = 3.69 rounds to 4. With
            // the defaults this gives 4240 concentrate, 70640 flowed, round(6.45) = 6 inches and
            // round(0.5) = 0 feet.
            ApplicationsVsp = applicationTimeNumeric == 0M && DrainTimeVsp == 0M ? 0M : Math.Round(MinutesOfProtection / (applicationTimeNumeric + DrainTimeVsp));
            TotalVolumeFlowedVsp = Math.Round(TotalFlowAfff * ApplicationsVsp);
            FcNeededVsp = Math.Round(FcVaporSupressionVsp * ApplicationsVsp);
            TotalInchesAddedVsp = GallonsAfff == 0M ? 0M : Math.Round(TotalVolumeFlowedVsp / GallonsAfff);
            TotalFeetAddedVsp = Math.Round(TotalInchesAddedVsp / 12M);
            EveryMinutesVsp = ApplicationsVsp == 0M ? 0M : MinutesOfProtection / ApplicationsVsp;

            // Intervals under 59 minutes are shown as minutes only, e.g. 36.92 gives "0h 37m"; in
            // this branch EveryHoursAfff holds the minute value unchanged.
            if (EveryMinutesAfff < 59M)
            {
                EveryHoursAfff = EveryMinutesAfff;
                MakeEveryAfff = $"0h {Math.Round(EveryMinutesAfff, 0)}m";
            }
            else
            {
                // Longer intervals split into whole hours plus rounded remaining minutes: 120
                // minutes gives 2 hours, floor 2, remainder 0, so "2h 0m"; 150 gives 2.5, so "2h
                // 30m".
                EveryHoursAfff = EveryMinutesAfff / 60M;
                var hours = Math.Floor(EveryHoursAfff);
                var minutes = Math.Round(60M * (EveryHoursAfff - hours));
                MakeEveryAfff = $"{hours}h {minutes}m";
            }

            if (EveryMinutesVsp < 59M)
            {
                EveryHoursVsp = EveryMinutesVsp;
                MakeEveryVsp = $"0h {Math.Round(EveryMinutesVsp, 0)}m";
            }
            else
            {
                EveryHoursVsp = EveryMinutesVsp / 60M;
                var hours = Math.Floor(EveryHoursVsp);
                var minutes = Math.Round(60M * (EveryHoursVsp - hours));
                MakeEveryVsp = $"{hours}h {minutes}m";
            }

            // Conversion runs after every count and interval is derived, so Applications and
            // MakeEvery stay as computed. The listed flows, volumes and depths are converted and
            // rounded again in place. SFSA, GallonsAfff, TotalFlow, FcVaporSupression and
            // VolumeInches/VolumeFeet remain unconverted.
            if (IsMetricSelected)
            {
                SolutionFlow = Math.Round(UnitConversion.GallonsToLiters(SolutionFlow));
                TotalVolumeFlowedAfff = Math.Round(UnitConversion.GallonsToLiters(TotalVolumeFlowedAfff));
                TotalVolumeFlowedVsp = Math.Round(UnitConversion.GallonsToLiters(TotalVolumeFlowedVsp));
                FcNeededAfff = Math.Round(UnitConversion.GallonsToLiters(FcNeededAfff));
                FcNeededVsp = Math.Round(UnitConversion.GallonsToLiters(FcNeededVsp));
                FcPerApplicationAfff = Math.Round(UnitConversion.GallonsToLiters(FcPerApplicationAfff));
                FcPerApplicationVsp = Math.Round(UnitConversion.GallonsToLiters(FcPerApplicationVsp));
                TotalFeetAddedAfff = Math.Round(UnitConversion.FeetToMeters(TotalFeetAddedAfff));
                TotalFeetAddedVsp = Math.Round(UnitConversion.FeetToMeters(TotalFeetAddedVsp));
                TotalInchesAddedAfff = Math.Round(UnitConversion.InchesToMillimeters(TotalInchesAddedAfff));
                TotalInchesAddedVsp = Math.Round(UnitConversion.InchesToMillimeters(TotalInchesAddedVsp));
            }

        }
        /// <summary>
        /// The base metric hook is overridden to do nothing here; in this class, unit-dependent
        /// labels and results are refreshed by SetMeasurements.
        /// </summary>
        public override void MetricToggled()
        {
            //intentionally do nothing
        }
        /// <summary>
        /// Formats the already converted numbers with unit labels chosen from IsMetricSelected at
        /// this moment. It must run after CalculateAllResults in the same pass so each number and
        /// its unit agree.
        /// </summary>
        void SetResultDisplays()
        {
            // Flow rates get LPM or GPM; volumes get the localized liters or gallons word.
            var rateString = IsMetricSelected ? "LPM" : "GPM";
            SolutionFlowDisplay = $"{SolutionFlow} {rateString}";
            FcPerApplicationDisplayAfff = $"{FcPerApplicationAfff} {rateString}";
            FcPerApplicationDisplayVsp = $"{FcPerApplicationVsp} {rateString}";
            // Application counts carry no unit.
            ApplicationsAfffDisplay = $"{ApplicationsAfff}";
            ApplicationsVspDisplay = $"{ApplicationsVsp}";
            TotalVolumeFlowedAfffDisplay = $"{TotalVolumeFlowedAfff} {(IsMetricSelected ? LanguageResources.Global_Liters : LanguageResources.Global_Gallons)}";
            TotalVolumeFlowedVspDisplay = $"{TotalVolumeFlowedVsp} {(IsMetricSelected ? LanguageResources.Global_Liters : LanguageResources.Global_Gallons)}";
            FcNeededAfffDisplay = $"{FcNeededAfff} {(IsMetricSelected ? LanguageResources.Global_Liters : LanguageResources.Global_Gallons)}";
            FcNeededVspDisplay = $"{FcNeededVsp} {(IsMetricSelected ? LanguageResources.Global_Liters : LanguageResources.Global_Gallons)}";
            // Depth in feet or meters is written with no space, e.g. "2ft".
            var rateUnitString = IsMetricSelected ? "m" : "ft";
            TotalFeetAddedAfffDisplay = $"{TotalFeetAddedAfff}{rateUnitString}";
            TotalFeetAddedVspDisplay = $"{TotalFeetAddedVsp}{rateUnitString}";
        }
        /// <summary>
        /// Picks each label from its metric or imperial resource; unit abbreviations for added
        /// depth are literal strings.
        /// </summary>
        void SetTitles()
        {
            ApplicationRateTitle = IsMetricSelected ? LanguageResources.Foam_ApplicationRateTitleMetric : LanguageResources.Foam_ApplicationRateTitleImperial;
            TankDiameterTitle = IsMetricSelected ? LanguageResources.Extinguisher_TankDiameterMetric : LanguageResources.Extinguisher_TankDiameterImperial;
            WidthTitle = IsMetricSelected ? LanguageResources.Extinguisher_WidthMetric : LanguageResources.Extinguisher_WidthImperial;
            LengthTitle = IsMetricSelected ? LanguageResources.Extinguisher_LengthMetric : LanguageResources.Extinguisher_LengthImperial;
            SolutionFlowTitle = IsMetricSelected ? LanguageResources.Extinguisher_FlowMetric : LanguageResources.Extinguisher_FlowImperial;
            FcPerApplicationTitle = IsMetricSelected ? LanguageResources.Extinguisher_GPMFCMetric : LanguageResources.Extinguisher_GPMFCImperial;
            TotalVolumeAddedInFeetTitle = IsMetricSelected ? "m" : "ft";
            TotalVolumeAddedInInchesTitle = IsMetricSelected ? "mm" : "in";
        }

        /// <summary>
        /// Builds the plain-text share body by filling localized templates with string.Replace on
        /// literal tokens such as {flow}; a template without its token is appended unchanged. Tank
        /// workflow sections are headed AR-AFFF and VSP, area workflow sections AFFF and VSP, and
        /// the two workflows order their lines differently.
        /// </summary>
        void PopulateShareText()
        {
            // Tank workflow lines run in this order: interval, application count, flow,
            // concentrate needed, total volume, then added depth in feet and in inches.
            if (IsTankSizeWorkflowSelected)
            {
                var shareText = new StringBuilder();

                shareText.AppendLine(LanguageResources.Extinguisher_ShareSubject);
                shareText.AppendLine("");
                shareText.AppendLine("-- AR-AFFF Results --");
                // MakeEveryAfff is already formatted text and is inserted as is; numbers are
                // inserted through interpolation with default decimal formatting.
                shareText.AppendLine(LanguageResources.Extinguisher_ShareMakeApplicationEvery.Replace("{makeApplicationEvery}", MakeEveryAfff));
                shareText.AppendLine(LanguageResources.Extinguisher_ShareApplications.Replace("{applications}", $"{ApplicationsAfff}"));
                // Both sections print the same SolutionFlow, since the flow does not depend on the
                // concentrate type.
                shareText.AppendLine(IsMetricSelected ? LanguageResources.Extinguisher_ShareFlowMetric.Replace("{flow}", $"{SolutionFlow}") : LanguageResources.Extinguisher_ShareFlowImperial.Replace("{flow}", $"{SolutionFlow}"));
                shareText.AppendLine(LanguageResources.Extinguisher_ShareFoamConcentrate.Replace("{foamConcentrate}", $"{FcNeededAfff}"));
                shareText.AppendLine(LanguageResources.Extinguisher_ShareTotalVolumeFlowed.Replace("{totalVolumeFlowed}", $"{TotalVolumeFlowedAfff}"));
                shareText.AppendLine(IsMetricSelected ? LanguageResources.Extinguisher_ShareTotalVolumeAddedInFeetMetric.Replace("{totalVolumeAddedInFeet}", $"{TotalFeetAddedAfff}") : LanguageResources.Extinguisher_ShareTotalVolumeAddedInFeetImperial.Replace("{totalVolumeAddedInFeet}", $"{TotalFeetAddedAfff}"));
                shareText.AppendLine(IsMetricSelected ? LanguageResources.Extinguisher_ShareTotalVolumeAddedInInchesMetric.Replace("{totalVolumeAddedInInches}", $"{TotalInchesAddedAfff}") : LanguageResources.Extinguisher_ShareTotalVolumeAddedInInchesImperial.Replace("{totalVolumeAddedInInches}", $"{TotalInchesAddedAfff}"));
                shareText.AppendLine("");
                shareText.AppendLine("-- VSP Results --");
                shareText.AppendLine(LanguageResources.Extinguisher_ShareMakeApplicationEvery.Replace("{makeApplicationEvery}", MakeEveryVsp));
                shareText.AppendLine(LanguageResources.Extinguisher_ShareApplications.Replace("{applications}", $"{ApplicationsVsp}"));
                shareText.AppendLine(IsMetricSelected ? LanguageResources.Extinguisher_ShareFlowMetric.Replace("{flow}", $"{SolutionFlow}") : LanguageResources.Extinguisher_ShareFlowImperial.Replace("{flow}", $"{SolutionFlow}"));
                shareText.AppendLine(LanguageResources.Extinguisher_ShareFoamConcentrate.Replace("{foamConcentrate}", $"{FcNeededVsp}"));
                shareText.AppendLine(LanguageResources.Extinguisher_ShareTotalVolumeFlowed.Replace("{totalVolumeFlowed}", $"{TotalVolumeFlowedVsp}"));
                shareText.AppendLine(IsMetricSelected ? LanguageResources.Extinguisher_ShareTotalVolumeAddedInFeetMetric.Replace("{totalVolumeAddedInFeet}", $"{TotalFeetAddedVsp}") : LanguageResources.Extinguisher_ShareTotalVolumeAddedInFeetImperial.Replace("{totalVolumeAddedInFeet}", $"{TotalFeetAddedVsp}"));
                shareText.AppendLine(IsMetricSelected ? LanguageResources.Extinguisher_ShareTotalVolumeAddedInInchesMetric.Replace("{totalVolumeAddedInInches}", $"{TotalInchesAddedVsp}") : LanguageResources.Extinguisher_ShareTotalVolumeAddedInInchesImperial.Replace("{totalVolumeAddedInInches}", $"{TotalInchesAddedVsp}"));

                ShareText = shareText.ToString();
            }
            else
            {
                // Area workflow lines run in this order: flow, per-application concentrate, width
                // and length as typed, count, volume, concentrate and interval; added depth is not
                // listed.
                var shareText = new StringBuilder();
                shareText.AppendLine(LanguageResources.Extinguisher_ShareSubject);
                shareText.AppendLine("");
                shareText.AppendLine("-- AFFF Results --");
                shareText.AppendLine(IsMetricSelected ? LanguageResources.Extinguisher_ShareFlowMetric.Replace("{flow}", $"{SolutionFlow}") : LanguageResources.Extinguisher_ShareFlowImperial.Replace("{flow}", $"{SolutionFlow}"));
                // This line holds two statements: one appends the per-application concentrate
                // entry, the other the width entry.
                shareText.AppendLine(IsMetricSelected ? LanguageResources.Extinguisher_ShareGpmfcMetric.Replace("{gpmfc}", $"{FcPerApplicationAfff}") : LanguageResources.Extinguisher_ShareGpmfcImperial.Replace("{gpmfc}", $"{FcPerApplicationAfff}")); shareText.AppendLine($"{(IsMetricSelected ? LanguageResources.Extinguisher_ShareWidthMetric.Replace("{width}", $"{Width}") : LanguageResources.Extinguisher_ShareWidthImperial.Replace("{width}", $"{Width}"))}");
                shareText.AppendLine($"{(IsMetricSelected ? LanguageResources.Extinguisher_ShareLengthMetric.Replace("{length}", $"{Length}") : LanguageResources.Extinguisher_ShareLengthImperial.Replace("{length}", $"{Length}"))}");
                shareText.AppendLine(LanguageResources.Extinguisher_ShareApplications.Replace("{applications}", $"{ApplicationsAfff}"));
                shareText.AppendLine(LanguageResources.Extinguisher_ShareTotalVolumeFlowed.Replace("{totalVolumeFlowed}", $"{TotalVolumeFlowedAfff}"));
                shareText.AppendLine(LanguageResources.Extinguisher_ShareFoamConcentrate.Replace("{foamConcentrate}", $"{FcNeededAfff}"));
                shareText.AppendLine(LanguageResources.Extinguisher_ShareMakeApplicationEvery.Replace("{makeApplicationEvery}", MakeEveryAfff));
                shareText.AppendLine("");
                shareText.AppendLine("-- VSP Results --");
                shareText.AppendLine(IsMetricSelected ? LanguageResources.Extinguisher_ShareFlowMetric.Replace("{flow}", $"{SolutionFlow}") : LanguageResources.Extinguisher_ShareFlowImperial.Replace("{flow}", $"{SolutionFlow}"));
                shareText.AppendLine(IsMetricSelected ? LanguageResources.Extinguisher_ShareGpmfcMetric.Replace("{gpmfc}", $"{FcPerApplicationVsp}") : LanguageResources.Extinguisher_ShareGpmfcImperial.Replace("{gpmfc}", $"{FcPerApplicationVsp}")); shareText.AppendLine($"{(IsMetricSelected ? LanguageResources.Extinguisher_ShareWidthMetric.Replace("{width}", $"{Width}") : LanguageResources.Extinguisher_ShareWidthImperial.Replace("{width}", $"{Width}"))}");
                shareText.AppendLine($"{(IsMetricSelected ? LanguageResources.Extinguisher_ShareLengthMetric.Replace("{length}", $"{Length}") : LanguageResources.Extinguisher_ShareLengthImperial.Replace("{length}", $"{Length}"))}");
                shareText.AppendLine(LanguageResources.Extinguisher_ShareApplications.Replace("{applications}", $"{ApplicationsVsp}"));
                shareText.AppendLine(LanguageResources.Extinguisher_ShareTotalVolumeFlowed.Replace("{totalVolumeFlowed}", $"{TotalVolumeFlowedVsp}"));
                shareText.AppendLine(LanguageResources.Extinguisher_ShareFoamConcentrate.Replace("{foamConcentrate}", $"{FcNeededVsp}"));
                shareText.AppendLine(LanguageResources.Extinguisher_ShareMakeApplicationEvery.Replace("{makeApplicationEvery}", MakeEveryVsp));

                // ShareText is replaced in full on each calculation that passes the readiness
                // check.
                ShareText = shareText.ToString();
            }
        }
    }
}
