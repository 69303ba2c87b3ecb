/*
 * Opens each calculator from the dashboard through the shared fixture and drives it with the
 * typed, picked, slid and tapped controls a user has. Results are read back from the page's view
 * model. Share returns the one shared line, which is checked for its labels and figures. Each test
 * also switches to Metric and checks that inputs are converted and results restated in metric
 * units.
 */
using System.Linq;
using SolvoTra.Forms.Features.Calculators;
using Xunit;

namespace SolvoTra.Tests
{
    /// <summary>The calculators as the dashboard opens them, driven through their controls.</summary>
    [Collection("app")]
    public class CalculatorTests
    {
        readonly AppFixture app;

        public CalculatorTests(AppFixture app)
        {
            this.app = app;
            app.Restart();
        }

        /// <summary>
        /// Single with a predicate requires exactly one "[share]" line since the mark, though other
        /// lines may be shown alongside it.
        /// </summary>
        string Share()
        {
            var mark = app.Mark;
            app.Do("tap Share Results");
            return app.ShownSince(mark).Single(l => l.StartsWith("[share]"));
        }

        [Fact]
        public void FoamCalculatorRecalculatesOnEachInputAndOptionAndSharesTheResults()
        {
            app.Do("tap Foam Calculator", "type Capacity = 100", "type Application Time = 10", "type Application Rate = 0.2", "pick Concentrate = 6%");
            var foam = app.ViewModel<FoamCalculatorPageViewModel>();

            // 50 × 50 × 3.14 × 0.2 = 1570 a minute, 6% of it 94.2; ten minutes of each.
            Assert.Equal(new[] { "1570 Per Gallon", "94 Per Gallon", "942 Gallons", "15700 Gallons" },
                new[] { foam.FoamSolutionResult, foam.FoamConcentrateResult, foam.FoamConcentrateForExtinguishmentResult, foam.TotalFlowResult });
            var shared = Share();
            Assert.StartsWith("[share] FOAM CALCULATOR", shared);
            Assert.Contains("Tank Size Imperial: 100", shared);
            Assert.Contains("Foam Solution: 1570 Per Gallon", shared);
            Assert.Contains("Total Flow: 15700 Gallons", shared);

            // 100 ft is 30 m; 30 m taken back to feet gives the results in litres.
            app.Do("tap Metric");
            Assert.Equal("30", foam.TankDiameter);
            // These come from the rounded 30 m diameter, so they sit below 1570 × 3.785 ≈ 5942
            // litres that rescaling the gallon result would give.
            Assert.Equal(new[] { "5758 Per Liter", "345 Per Liter", "3455 Liters", "57579 Liters" },
                new[] { foam.FoamSolutionResult, foam.FoamConcentrateResult, foam.FoamConcentrateForExtinguishmentResult, foam.TotalFlowResult });
            Assert.Contains("Tank Size Metric: 30", Share());
        }

        [Fact]
        public void FrictionLossFollowsTheHoseFlowLengthAndElevationInBothUnits()
        {
            app.Do("tap Friction Loss", "slide Hose Size (inches) = 2.5", "type U.S. Gallons per Minute (GPM) = 200", "type Elevation (Feet) = 20");
            var friction = app.ViewModel<FrictionCalculatorPageViewModel>();

            // 2 × 200² × 100 / 1,000,000 = 8 psi of friction, 20 ft × 0.5 = 10 psi of elevation.
            Assert.Equal("18", friction.Result);
            app.Do("type Length (feet) = 200");
            // Doubling the length to 200 ft doubles friction to 16 psi, plus 10 psi of elevation.
            Assert.Equal("26", friction.Result);
            app.Do("type Hose Size (inches) = 2");
            // At 2 in, the 64 psi of friction (74 − 10) means a coefficient of 8: 8 × 200² × 200 /
            // 1,000,000 = 64.
            Assert.Equal("74", friction.Result);
            Assert.Contains("Friction Loss in PSI: 74", Share());

            app.Do("tap Metric");
            Assert.Equal("BAR", friction.ResultUnits);
            // The inputs are converted and rounded: 200 GPM ≈ 757 LPM, 200 ft ≈ 61 m and 20 ft ≈ 6
            // m.
            Assert.Equal(new[] { "757", "61", "6" }, new[] { friction.Flow, friction.Length, friction.Height });
            // The slider's hose list is now in millimetres. Buffer entries are left out of the
            // comparison.
            Assert.Equal(new[] { 38m, 45m, 51m, 64m, 80m, 93m, 102m, 127m, 152m, 184m, 203m, 304m },
                friction.HoseMeasurements.Where(m => !m.IsBuffer).Select(m => m.NumericValue));
            app.Do("slide Hose Size (mm) = 64", "type Liter per Minute (LPM) = 2000", "type Length (meters) = 100", "type Elevation (Meters) = 10");
            Assert.Equal("14", friction.Result);
            var shared = Share();
            Assert.Contains("Flow Rate (LPM): 2000", shared);
            Assert.Contains("Friction Loss in BAR: 14", shared);
        }

        [Fact]
        public void ExtinguisherLogFollowsEachWorkflowRateAndConcentrateInBothColumns()
        {
            app.Do("tap Extinguisher Log");
            var log = app.ViewModel<ExtinguisherCalculatorPageViewModel>();
            // These are the default Extinguisher Log figures, before any workflow is chosen.
            Assert.Equal(new[] { "1766 GPM", "0h 37m", "2h 0m", "2340 Gallons", "4240 Gallons" },
                new[] { log.SolutionFlowDisplay, log.MakeEveryAfff, log.MakeEveryVsp, log.FcNeededAfffDisplay, log.FcNeededVspDisplay });
            // The tank takes 21 and 6 inches, shared as inches; in metric 21 in is 533 mm.
            var imperial = Share();
            Assert.Contains("Total Volume Added in Inches (Imperial): 21", imperial);
            Assert.Contains("Total Volume Added in Inches (Imperial): 6", imperial);
            app.Do("tap Metric");
            Assert.Contains("Total Volume Added in Millimeters (Metric): 533", Share());
            // Switching back to Imperial keeps the spill figures below in GPM before metric is
            // checked again.
            app.Do("tap Imperial");

            // A 50 × 100 ft spill at 0.2 is 1000 a minute; 3% of it is 30, VSP takes 6%.
            app.Do("tap Area Of Spill", "type Width (Feet) = 50", "tap 0.2", "pick (FC) = 3%");
            Assert.Equal(new[] { "1000 GPM", "30 GPM", "60 GPM" },
                new[] { log.SolutionFlowDisplay, log.FcPerApplicationDisplayAfff, log.FcPerApplicationDisplayVsp });

            app.Do("tap Metric");
            // Each figure is the imperial one × 3.785, rounded: 1000 → 3785, 30 → 113.55 → 114, 60
            // → 227.1 → 227.
            Assert.Equal(new[] { "3785 LPM", "114 LPM", "227 LPM" },
                new[] { log.SolutionFlowDisplay, log.FcPerApplicationDisplayAfff, log.FcPerApplicationDisplayVsp });
            var shared = Share();
            // The expected text is written with \r\n and rewritten to the platform newline, so the
            // two-line match holds on any OS.
            Assert.Contains("-- AFFF Results --\r\nFlowed (Liters): 3785".Replace("\r\n", System.Environment.NewLine), shared);
            Assert.Contains("Liter per Minute Needed for Flow Control (Hydrocarbon Fires): 227", shared);
        }
    }
}
