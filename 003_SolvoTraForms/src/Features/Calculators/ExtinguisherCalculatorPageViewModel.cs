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
    public class ExtinguisherCalculatorPageViewModel : CalculatorViewModel
    {
        private string tankDiameter;
        private string width;
        private string length;
        private string applicationTime;
        private string hoursOfProtection;

        private decimal tankDiameterNumeric;
        private decimal widthNumeric;
        private decimal lengthNumeric;
        private decimal applicationTimeNumeric;
        private decimal hoursOfProtectionNumeric;

        private decimal es;
        private decimal et;
        private string eu;
        private decimal ev;
        private decimal ew;
        private string ex;
        private string ey;
        private decimal ez;
        private decimal fa;
        private decimal fb;
        private decimal fc;
        private decimal fd;
        private decimal fe;
        private decimal ff;
        private decimal fg;
        private decimal fh;
        private decimal fi;
        private decimal fj;
        private decimal fk;
        private string fl;
        private decimal fm;
        private string fn;
        private decimal fo;
        private string fp;
        private decimal fq;
        private string fr;
        private decimal fs;
        private string ft;
        private decimal fu;
        private string fv;
        private decimal fw;
        private decimal fx;
        private decimal fy;
        private string fz;
        private decimal ga;
        private string gb;
        private decimal gc;
        private decimal gd;
        private decimal ge;
        private decimal gf;
        private string gg;
        private string gh;
        private string gi;
        private string gj;

        private bool gk;
        private bool gl;
        private bool gm;
        private int gn;
        private decimal go;
        private string gp;
        private string gq;
        private string gr;
        private string gs;
        private string gt;
        private string gu;

        private ICommand gv;
        private ICommand gw;
        private ICommand gx;

        public ExtinguisherCalculatorPageViewModel(IAppManager appManager) : base(appManager)
        {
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

            ApplicationRateSelectedCommand = new Command(HandleApplicationRateSelected);
            WorkflowSelectedCommand = new Command(HandleWorkflowSelected);
            FcOptionSelectedCommand = new MvvmHelpers.Commands.Command<string>(HandleFoamConcentrateSelected);
        }

        public decimal SFSA
        {
            get => es;
            set
            {
                if (decimal.Equals(es, value)) return;
                es = value;
                OnPropertyChanged(nameof(SFSA));
            }
        }
        public decimal SolutionFlow
        {
            get => et;
            set
            {
                if (decimal.Equals(et, value)) return;
                et = value;
                OnPropertyChanged(nameof(SolutionFlow));
            }
        }
        public string SolutionFlowDisplay
        {
            get => eu;
            set
            {
                if (string.Equals(eu, value, StringComparison.Ordinal)) return;
                eu = value;
                OnPropertyChanged(nameof(SolutionFlowDisplay));
            }
        }
        public decimal FcPerApplicationAfff
        {
            get => ev;
            set
            {
                if (decimal.Equals(ev, value)) return;
                ev = value;
                OnPropertyChanged(nameof(FcPerApplicationAfff));
            }
        }
        public decimal FcPerApplicationVsp
        {
            get => ew;
            set
            {
                if (decimal.Equals(ew, value)) return;
                ew = value;
                OnPropertyChanged(nameof(FcPerApplicationVsp));
            }
        }
        public string FcPerApplicationDisplayAfff
        {
            get => ex;
            set
            {
                if (string.Equals(ex, value, StringComparison.Ordinal)) return;
                ex = value;
                OnPropertyChanged(nameof(FcPerApplicationDisplayAfff));
            }
        }
        public string FcPerApplicationDisplayVsp
        {
            get => ey;
            set
            {
                if (string.Equals(ey, value, StringComparison.Ordinal)) return;
                ey = value;
                OnPropertyChanged(nameof(FcPerApplicationDisplayVsp));
            }
        }
        public decimal FcVaporSupressionAfff
        {
            get => ez;
            set
            {
                if (decimal.Equals(ez, value)) return;
                ez = value;
                OnPropertyChanged(nameof(FcVaporSupressionAfff));
            }
        }
        public decimal FcVaporSupressionVsp
        {
            get => fa;
            set
            {
                if (decimal.Equals(fa, value)) return;
                fa = value;
                OnPropertyChanged(nameof(FcVaporSupressionVsp));
            }
        }
        public decimal TotalFlowAfff
        {
            get => fb;
            set
            {
                if (decimal.Equals(fb, value)) return;
                fb = value;
                OnPropertyChanged(nameof(TotalFlowAfff));
            }
        }
        public decimal TotalFlowVsp
        {
            get => fc;
            set
            {
                if (decimal.Equals(fc, value)) return;
                fc = value;
                OnPropertyChanged(nameof(TotalFlowVsp));
            }
        }
        public decimal GallonsAfff
        {
            get => fd;
            set
            {
                if (decimal.Equals(fd, value)) return;
                fd = value;
                OnPropertyChanged(nameof(GallonsAfff));
            }
        }
        public decimal GallonsVsp
        {
            get => fe;
            set
            {
                if (decimal.Equals(fe, value)) return;
                fe = value;
                OnPropertyChanged(nameof(GallonsVsp));
            }
        }
        public decimal VolumeInchesAfff
        {
            get => ff;
            set
            {
                if (decimal.Equals(ff, value)) return;
                ff = value;
                OnPropertyChanged(nameof(VolumeInchesAfff));
            }
        }
        public decimal VolumeInchesVsp
        {
            get => fg;
            set
            {
                if (decimal.Equals(fg, value)) return;
                fg = value;
                OnPropertyChanged(nameof(VolumeInchesVsp));
            }
        }
        public decimal VolumeFeetAfff
        {
            get => fh;
            set
            {
                if (decimal.Equals(fh, value)) return;
                fh = value;
                OnPropertyChanged(nameof(VolumeFeetAfff));
            }
        }
        public decimal VolumeFeetVsp
        {
            get => fi;
            set
            {
                if (decimal.Equals(fi, value)) return;
                fi = value;
                OnPropertyChanged(nameof(VolumeFeetVsp));
            }
        }
        public decimal MinutesOfProtection
        {
            get => fj;
            set
            {
                if (decimal.Equals(fj, value)) return;
                fj = value;
                OnPropertyChanged(nameof(MinutesOfProtection));
            }
        }
        public decimal ApplicationsAfff
        {
            get => fk;
            set
            {
                if (decimal.Equals(fk, value)) return;
                fk = value;
                OnPropertyChanged(nameof(ApplicationsAfff));
            }
        }
        public string ApplicationsAfffDisplay
        {
            get => fl;
            set
            {
                if (string.Equals(fl, value, StringComparison.Ordinal)) return;
                fl = value;
                OnPropertyChanged(nameof(ApplicationsAfffDisplay));
            }

        }
        public decimal ApplicationsVsp
        {
            get => fm;
            set
            {
                if (decimal.Equals(fm, value)) return;
                fm = value;
                OnPropertyChanged(nameof(ApplicationsVsp));
            }
        }
        public string ApplicationsVspDisplay
        {
            get => fn;
            set
            {
                if (string.Equals(fn, value, StringComparison.Ordinal)) return;
                fn = value;
                OnPropertyChanged(nameof(ApplicationsVspDisplay));
            }

        }
        public decimal FcNeededAfff
        {
            get => fo;
            set
            {
                if (decimal.Equals(fo, value)) return;
                fo = value;
                OnPropertyChanged(nameof(FcNeededAfff));
            }
        }
        public string FcNeededAfffDisplay
        {
            get => fp;
            set
            {
                if (string.Equals(fp, value, StringComparison.Ordinal)) return;
                fp = value;
                OnPropertyChanged(nameof(FcNeededAfffDisplay));
            }
        }
        public decimal FcNeededVsp
        {
            get => fq;
            set
            {
                if (decimal.Equals(fq, value)) return;
                fq = value;
                OnPropertyChanged(nameof(FcNeededVsp));
            }
        }
        public string FcNeededVspDisplay
        {
            get => fr;
            set
            {
                if (string.Equals(fr, value, StringComparison.Ordinal)) return;
                fr = value;
                OnPropertyChanged(nameof(FcNeededVspDisplay));
            }
        }
        public decimal TotalVolumeFlowedAfff
        {
            get => fs;
            set
            {
                if (decimal.Equals(fs, value)) return;
                fs = value;
                OnPropertyChanged(nameof(TotalVolumeFlowedAfff));
            }
        }
        public string TotalVolumeFlowedAfffDisplay
        {
            get => ft;
            set
            {
                if (string.Equals(ft, value, StringComparison.Ordinal)) return;
                ft = value;
                OnPropertyChanged(nameof(TotalVolumeFlowedAfffDisplay));
            }
        }
        public decimal TotalVolumeFlowedVsp
        {
            get => fu;
            set
            {
                if (decimal.Equals(fu, value)) return;
                fu = value;
                OnPropertyChanged(nameof(TotalVolumeFlowedVsp));
            }
        }
        public string TotalVolumeFlowedVspDisplay
        {
            get => fv;
            set
            {
                if (string.Equals(fv, value, StringComparison.Ordinal)) return;
                fv = value;
                OnPropertyChanged(nameof(TotalVolumeFlowedVspDisplay));
            }
        }
        public decimal TotalInchesAddedAfff
        {
            get => fw;
            set
            {
                if (decimal.Equals(fw, value)) return;
                fw = value;
                OnPropertyChanged(nameof(TotalInchesAddedAfff));
            }
        }
        public decimal TotalInchesAddedVsp
        {
            get => fx;
            set
            {
                if (decimal.Equals(fx, value)) return;
                fx = value;
                OnPropertyChanged(nameof(TotalInchesAddedVsp));
            }
        }
        public decimal TotalFeetAddedAfff
        {
            get => fy;
            set
            {
                if (decimal.Equals(fy, value)) return;
                fy = value;
                OnPropertyChanged(nameof(TotalFeetAddedAfff));
            }
        }
        public string TotalFeetAddedAfffDisplay
        {
            get => fz;
            set
            {
                if (string.Equals(fz, value, StringComparison.Ordinal)) return;
                fz = value;
                OnPropertyChanged(nameof(TotalFeetAddedAfffDisplay));
            }
        }
        public decimal TotalFeetAddedVsp
        {
            get => ga;
            set
            {
                if (decimal.Equals(ga, value)) return;
                ga = value;
                OnPropertyChanged(nameof(TotalFeetAddedVsp));
            }
        }
        public string TotalFeetAddedVspDisplay
        {
            get => gb;
            set
            {
                if (string.Equals(gb, value, StringComparison.Ordinal)) return;
                gb = value;
                OnPropertyChanged(nameof(TotalFeetAddedVspDisplay));
            }
        }
        public decimal EveryMinutesAfff
        {
            get => gc;
            set
            {
                if (decimal.Equals(gc, value)) return;
                gc = value;
                OnPropertyChanged(nameof(EveryMinutesAfff));
            }
        }
        public decimal EveryMinutesVsp
        {
            get => gd;
            set
            {
                if (decimal.Equals(gd, value)) return;
                gd = value;
                OnPropertyChanged(nameof(EveryMinutesVsp));
            }
        }
        public decimal EveryHoursAfff
        {
            get => ge;
            set
            {
                if (decimal.Equals(ge, value)) return;
                ge = value;
                OnPropertyChanged(nameof(EveryHoursAfff));
            }
        }
        public decimal EveryHoursVsp
        {
            get => gf;
            set
            {
                if (decimal.Equals(gf, value)) return;
                gf = value;
                OnPropertyChanged(nameof(EveryHoursVsp));
            }
        }
        public string MakeEveryAfff
        {
            get => gg;
            set
            {
                if (string.Equals(gg, value, StringComparison.Ordinal)) return;
                gg = value;
                OnPropertyChanged(nameof(MakeEveryAfff));
            }
        }
        public string MakeEveryVsp
        {
            get => gh;
            set
            {
                if (string.Equals(gh, value, StringComparison.Ordinal)) return;
                gh = value;
                OnPropertyChanged(nameof(MakeEveryVsp));
            }
        }
        public string TotalVolumeAddedInInchesTitle
        {
            get => gi;
            set
            {
                if (string.Equals(gi, value, StringComparison.Ordinal)) return;
                gi = value;
                OnPropertyChanged(nameof(TotalVolumeAddedInInchesTitle));
            }
        }
        public string TotalVolumeAddedInFeetTitle
        {
            get => gj;
            set
            {
                if (string.Equals(gj, value, StringComparison.Ordinal)) return;
                gj = value;
                OnPropertyChanged(nameof(TotalVolumeAddedInFeetTitle));
            }
        }
        public bool IsTankSizeWorkflowSelected
        {
            get => gk;
            set
            {
                if (gk == value) return;
                gk = value;
                OnPropertyChanged(nameof(IsTankSizeWorkflowSelected));
            }
        }
        public bool IsRateOneSelected
        {
            get => gl;
            set
            {
                if (gl == value) return;
                gl = value;
                OnPropertyChanged(nameof(IsRateOneSelected));
            }
        }
        public bool IsVspSelected
        {
            get => gm;
            set
            {
                if (gm == value) return;
                gm = value;
                OnPropertyChanged(nameof(IsVspSelected));
            }
        }

        public List<string> FcOptions => new List<string>() { "1%", "3%", "6%" };
        public int SelectedFcOptionIndex
        {
            get => gn;
            set
            {
                if (gn == value) return;
                gn = value;
                OnPropertyChanged(nameof(SelectedFcOption));
                OnPropertyChanged(nameof(SelectedFcOptionIndex));
            }
        }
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
        public decimal ApplicationRate
        {
            get => go;
            set
            {
                if (decimal.Equals(go, value)) return;
                go = value;
                OnPropertyChanged(nameof(ApplicationRate));
            }
        }
        public decimal DrainTimeAfff => 27M;
        public decimal DrainTimeVsp => 120M;
        public string TankDiameter
        {
            get => tankDiameter;
            set
            {
                if (string.Equals(tankDiameter, value, StringComparison.Ordinal)) return;
                decimal.TryParse(value, out decimal validatedValue);
                tankDiameterNumeric = validatedValue;
                tankDiameter = value;
                OnPropertyChanged(nameof(TankDiameter));
                CalculateResult();
            }
        }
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

        public string ApplicationRateTitle
        {
            get => gp;
            set
            {
                if (string.Equals(gp, value, StringComparison.Ordinal)) return;
                gp = value;
                OnPropertyChanged(nameof(ApplicationRateTitle));
            }
        }
        public string TankDiameterTitle
        {
            get => gq;
            set
            {
                if (string.Equals(gq, value, StringComparison.Ordinal)) return;
                gq = value;
                OnPropertyChanged(nameof(TankDiameterTitle));
            }
        }
        public string WidthTitle
        {
            get => gr;
            set
            {
                if (string.Equals(gr, value, StringComparison.Ordinal)) return;
                gr = value;
                OnPropertyChanged(nameof(WidthTitle));
            }
        }
        public string LengthTitle
        {
            get => gs;
            set
            {
                if (string.Equals(gs, value, StringComparison.Ordinal)) return;
                gs = value;
                OnPropertyChanged(nameof(LengthTitle));
            }
        }
        public string SolutionFlowTitle
        {
            get => gt;
            set
            {
                if (string.Equals(gt, value, StringComparison.Ordinal)) return;
                gt = value;
                OnPropertyChanged(nameof(SolutionFlowTitle));
            }
        }
        public string FcPerApplicationTitle
        {
            get => gu;
            set
            {
                if (string.Equals(gu, value, StringComparison.Ordinal)) return;
                gu = value;
                OnPropertyChanged(nameof(FcPerApplicationTitle));
            }
        }

        public override string ShareSubject => "Post Extinguishment and Vapor Suppression";

        public ICommand WorkflowSelectedCommand
        {
            get => gv;
            set
            {
                if (Equals(gv, value)) return;
                gv = value;
                OnPropertyChanged(nameof(WorkflowSelectedCommand));
            }
        }
        public ICommand FcOptionSelectedCommand
        {
            get => gw;
            set
            {
                if (Equals(gw, value)) return;
                gw = value;
                OnPropertyChanged(nameof(FcOptionSelectedCommand));
            }
        }
        public ICommand ApplicationRateSelectedCommand
        {
            get => gx;
            set
            {
                if (Equals(gx, value)) return;
                gx = value;
                OnPropertyChanged(nameof(ApplicationRateSelectedCommand));
            }
        }

        void HandleWorkflowSelected()
        {
            IsTankSizeWorkflowSelected = !IsTankSizeWorkflowSelected;
            CalculateResult();
        }
        void HandleApplicationRateSelected(object obj)
        {
            IsRateOneSelected = !IsRateOneSelected;
            ApplicationRate = IsRateOneSelected ? 0.1M : 0.2M;
            CalculateResult();
        }
        void HandleFoamConcentrateSelected(string fcPercent)
        {
            CalculateResult();
        }

        public override void CalculateResult()
        {
            if (!IsReadyForCalculation())
                return;

            CalculateAllResults();
            SetResultDisplays();

            PopulateShareText();

        }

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

        public override void SetMeasurements()
        {
            SetTitles();
            CalculateResult();
        }
        void CalculateAllResults()
        {
            if (IsTankSizeWorkflowSelected)
                SFSA = ((tankDiameterNumeric / 2M) * (tankDiameterNumeric / 2M)) * 3.14M;
            else
                SFSA = widthNumeric * lengthNumeric;

            SolutionFlow = Math.Round(SFSA * ApplicationRate);
            FcPerApplicationAfff = Math.Round(SolutionFlow * SelectedFcOption);
            FcVaporSupressionAfff = applicationTimeNumeric * FcPerApplicationAfff;
            TotalFlowAfff = SolutionFlow * applicationTimeNumeric;
            GallonsAfff = SFSA * 0.62M;
            VolumeInchesAfff = GallonsAfff == 0M ? 0M : TotalFlowAfff / GallonsAfff;
            VolumeFeetAfff = VolumeInchesAfff / 12M;
            MinutesOfProtection = hoursOfProtectionNumeric * 60M;
            ApplicationsAfff = applicationTimeNumeric == 0M && DrainTimeAfff == 0M ? 0M : Math.Round(MinutesOfProtection / (applicationTimeNumeric + DrainTimeAfff));
            TotalVolumeFlowedAfff = Math.Round(TotalFlowAfff * ApplicationsAfff);
            FcNeededAfff = Math.Round(FcVaporSupressionAfff * ApplicationsAfff);
            TotalInchesAddedAfff = GallonsAfff == 0M ? 0M : Math.Round(TotalVolumeFlowedAfff / GallonsAfff);
            TotalFeetAddedAfff = Math.Round(TotalInchesAddedAfff / 12M);
            EveryMinutesAfff = ApplicationsAfff == 0M ? 0M : MinutesOfProtection / ApplicationsAfff;

            FcPerApplicationVsp = Math.Round(SolutionFlow * 0.06M);
            FcVaporSupressionVsp = applicationTimeNumeric * FcPerApplicationVsp;
            TotalFlowVsp = SolutionFlow * applicationTimeNumeric;
            GallonsVsp = SFSA * 0.62M;
            VolumeInchesVsp = GallonsVsp == 0M ? 0M : TotalFlowVsp / GallonsVsp;
            VolumeFeetVsp = VolumeInchesVsp / 12M;
            MinutesOfProtection = hoursOfProtectionNumeric * 60M;
            ApplicationsVsp = applicationTimeNumeric == 0M && DrainTimeVsp == 0M ? 0M : Math.Round(MinutesOfProtection / (applicationTimeNumeric + DrainTimeVsp));
            TotalVolumeFlowedVsp = Math.Round(TotalFlowAfff * ApplicationsVsp);
            FcNeededVsp = Math.Round(FcVaporSupressionVsp * ApplicationsVsp);
            TotalInchesAddedVsp = GallonsAfff == 0M ? 0M : Math.Round(TotalVolumeFlowedVsp / GallonsAfff);
            TotalFeetAddedVsp = Math.Round(TotalInchesAddedVsp / 12M);
            EveryMinutesVsp = ApplicationsVsp == 0M ? 0M : MinutesOfProtection / ApplicationsVsp;

            if (EveryMinutesAfff < 59M)
            {
                EveryHoursAfff = EveryMinutesAfff;
                MakeEveryAfff = $"0h {Math.Round(EveryMinutesAfff, 0)}m";
            }
            else
            {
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
        public override void MetricToggled()
        {
            //intentionally do nothing
        }
        void SetResultDisplays()
        {
            var rateString = IsMetricSelected ? "LPM" : "GPM";
            SolutionFlowDisplay = $"{SolutionFlow} {rateString}";
            FcPerApplicationDisplayAfff = $"{FcPerApplicationAfff} {rateString}";
            FcPerApplicationDisplayVsp = $"{FcPerApplicationVsp} {rateString}";
            ApplicationsAfffDisplay = $"{ApplicationsAfff}";
            ApplicationsVspDisplay = $"{ApplicationsVsp}";
            TotalVolumeFlowedAfffDisplay = $"{TotalVolumeFlowedAfff} {(IsMetricSelected ? LanguageResources.Global_Liters : LanguageResources.Global_Gallons)}";
            TotalVolumeFlowedVspDisplay = $"{TotalVolumeFlowedVsp} {(IsMetricSelected ? LanguageResources.Global_Liters : LanguageResources.Global_Gallons)}";
            FcNeededAfffDisplay = $"{FcNeededAfff} {(IsMetricSelected ? LanguageResources.Global_Liters : LanguageResources.Global_Gallons)}";
            FcNeededVspDisplay = $"{FcNeededVsp} {(IsMetricSelected ? LanguageResources.Global_Liters : LanguageResources.Global_Gallons)}";
            var rateUnitString = IsMetricSelected ? "m" : "ft";
            TotalFeetAddedAfffDisplay = $"{TotalFeetAddedAfff}{rateUnitString}";
            TotalFeetAddedVspDisplay = $"{TotalFeetAddedVsp}{rateUnitString}";
        }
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

        void PopulateShareText()
        {
            if (IsTankSizeWorkflowSelected)
            {
                var shareText = new StringBuilder();

                shareText.AppendLine(LanguageResources.Extinguisher_ShareSubject);
                shareText.AppendLine("");
                shareText.AppendLine("-- AR-AFFF Results --");
                shareText.AppendLine(LanguageResources.Extinguisher_ShareMakeApplicationEvery.Replace("{makeApplicationEvery}", MakeEveryAfff));
                shareText.AppendLine(LanguageResources.Extinguisher_ShareApplications.Replace("{applications}", $"{ApplicationsAfff}"));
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
                var shareText = new StringBuilder();
                shareText.AppendLine(LanguageResources.Extinguisher_ShareSubject);
                shareText.AppendLine("");
                shareText.AppendLine("-- AFFF Results --");
                shareText.AppendLine(IsMetricSelected ? LanguageResources.Extinguisher_ShareFlowMetric.Replace("{flow}", $"{SolutionFlow}") : LanguageResources.Extinguisher_ShareFlowImperial.Replace("{flow}", $"{SolutionFlow}"));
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

                ShareText = shareText.ToString();
            }
        }
    }
}
