/*
 * Builds the calculator and Contact Us view models directly, without the device or screen, and
 * checks the rules their figures rest on. These cover results kept while an input is zero, empty
 * or unparsable, parsing fallbacks, the UnitConversion lookup tables and per-field form
 * validation. Each calculator is given null for its constructor argument, and Initialize fills its
 * default inputs before any assertion.
 */
using SolvoTra.Forms.Features.AboutUs;
using SolvoTra.Forms.Features.Calculators;
using SolvoTra.Forms.Helpers;
using Xunit;

namespace SolvoTra.Tests
{
    /// <summary>The rules the calculators and the Contact Us form rest on.</summary>
    public class CalculatorRuleTests
    {
        [Fact]
        public void FoamKeepsItsResultsWhileAnInputIsZeroOrUnparsable()
        {
            var foam = new FoamCalculatorPageViewModel(null);
            foam.Initialize();
            // 2826 is the result for the default inputs. The same figure is expected after the bad
            // inputs below, so those inputs leave the solution result as it was.
            Assert.Equal("2826 Per Gallon", foam.FoamSolutionResult);

            foam.ApplicationRate = "0";
            foam.TankDiameter = "abc";
            // Running the option command still recalculates the concentrate from the kept
            // solution. The 28 expected is about one hundredth of 2826.
            foam.SelectedFcOptionIndex = 2;
            foam.FcOptionSelectedCommand.Execute(null);

            Assert.Equal("2826 Per Gallon", foam.FoamSolutionResult);
            Assert.Equal("28 Per Gallon", foam.FoamConcentrateResult);
        }

        [Fact]
        public void ExtinguisherKeepsItsResultsWhileAnInputIsZeroAndSwitchesWorkflows()
        {
            var log = new ExtinguisherCalculatorPageViewModel(null);
            log.Initialize();
            log.HoursOfProtection = "0";
            Assert.Equal("1766 GPM", log.SolutionFlowDisplay);

            log.HoursOfProtection = "8";
            log.WorkflowSelectedCommand.Execute(null);
            // Width × length 100 × 100 at 0.1 is 1000 a minute.
            Assert.Equal("1000 GPM", log.SolutionFlowDisplay);
            // An empty width keeps the last flow rather than dropping it to zero.
            log.Width = "";
            Assert.Equal("1000 GPM", log.SolutionFlowDisplay);
        }

        [Fact]
        public void FrictionCountsAnUnparsableEntryAsZero()
        {
            var friction = new FrictionCalculatorPageViewModel(null);
            friction.Initialize();
            friction.Flow = "200";
            friction.Height = "20";
            Assert.Equal("11", friction.Result);

            // "2OO" uses the letter O, so the flow parses as zero and only the elevation part
            // remains: 20 ft × 0.5 gives 10.
            friction.Flow = "2OO";
            Assert.Equal("10", friction.Result);
        }

        /// <summary>
        /// The hose size is read as millimetres when metric is true and as inches otherwise. 2.5 in
        /// and 64 mm share coefficient 2, while 12 mm gives 0.
        /// </summary>
        [Theory]
        [InlineData(2.5, false, 2)]
        [InlineData(64, true, 2)]
        [InlineData(12, true, 0)]
        public void FrictionCoefficientIsLookedUpByInchesOrMillimetres(decimal hose, bool metric, decimal coefficient)
        {
            Assert.Equal(coefficient, UnitConversion.GetFrictionLoseCoefficient(hose, metric));
        }

        /// <summary>
        /// Each band includes its top edge: 300 still takes 0.22, and 300.1 moves up to 0.24.
        /// </summary>
        [Theory]
        [InlineData(150, 0.16)]
        [InlineData(200, 0.18)]
        [InlineData(250, 0.20)]
        [InlineData(300, 0.22)]
        [InlineData(300.1, 0.24)]
        public void ApplicationRateRisesWithTheTankDiameterBand(decimal diameter, decimal rate)
        {
            Assert.Equal(rate, UnitConversion.GetApplicationRate(diameter));
        }

        [Fact]
        public void ContactUsValidatesEachFieldAndTheFormOnlyWhenAllAreValid()
        {
            var form = new ContactUsPageViewModel(null, null);
            // Check sets all four fields before running the four unfocus commands, so each warning
            // reflects the values of this call only.
            void Check(string name, string email, string phone, string message)
            {
                form.Name = name;
                form.EmailAddress = email;
                form.PhoneNumber = phone;
                form.Message = message;
                form.NameUnfocusedCommand.Execute(null);
                form.EmailUnfocusedCommand.Execute(null);
                form.PhoneNumberUnfocusedCommand.Execute(null);
                form.MessageUnfocusedCommand.Execute(null);
            }

            Check("", "joe@example", "555123456", null);
            Assert.Equal(new[] { true, true, true, true },
                new[] { form.IsNameWarningVisible, form.IsEmailWarningVisible, form.IsPhoneNumberWarningVisible, form.IsMessageWarningVisible });

            // Letters in the phone number are flagged even at ten characters, and a single flagged
            // field keeps the whole form invalid.
            Check("Joe", "joe@example.com", "55512345ab", "Hi");
            Assert.True(form.IsPhoneNumberWarningVisible);
            Assert.False(form.IsFormValid);

            Check("Joe", "joe@example.com", "5551234567", "Hi");
            Assert.Equal(new[] { false, false, false, false },
                new[] { form.IsNameWarningVisible, form.IsEmailWarningVisible, form.IsPhoneNumberWarningVisible, form.IsMessageWarningVisible });
            Assert.True(form.IsFormValid);
        }
    }
}
