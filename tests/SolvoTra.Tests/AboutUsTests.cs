using System.Linq;
using Android.StandIn;
using Xunit;

namespace SolvoTra.Tests
{
    [Collection("app")]
    public class AboutUsTests
    {
        readonly AppFixture app;

        public AboutUsTests(AppFixture app)
        {
            this.app = app;
            app.Restart();
        }

        /// <summary>
        /// Takes the shown-line count before the tap. Single then throws unless exactly one new
        /// line is present by the time Do returns, so each link must open one thing only.
        /// </summary>
        string Tap(string target)
        {
            var mark = app.Mark;
            app.Do("tap " + target);
            return app.ShownSince(mark).Single();
        }

        [Fact]
        public void AboutUsOpensEachContactAndSocialLinkAndContactUs()
        {
            app.Do("tap About");
            Assert.Contains("[label] Version: 1.0", app.Screen.Render());

            Assert.Equal("[dialer] 555-010-0100", Tap("Phone"));
            Assert.Equal("[email] Email", Tap("Email"));
            Assert.Equal("[maps] 30.476436,-90.62011 Example Company", Tap("Address"));
            Assert.Equal("[browser] http://www.company.example/", Tap("website"));
            // No social app is installed, so each link opens its web page.
            Assert.Equal("[browser] https://www.facebook.com/examplecompany/", Tap("facebook"));
            Assert.Equal("[browser] https://www.instagram.com/examplecompany/?hl=en", Tap("instagram"));
            Assert.Equal("[browser] https://twitter.com/examplecompany?lang=en", Tap("twitter"));
            Assert.Equal("[browser] https://www.linkedin.com/company/examplecompany", Tap("linkedin"));
            Assert.Equal("[browser] https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID", Tap("youtube"));

            app.Do("tap Contact Us");
            Assert.StartsWith("== ContactUsPage ==", app.Screen.Render());
            // "back" leaves Contact Us for About, and "tap Back" then leaves About for the
            // dashboard.
            app.Do("back", "tap Back");
            Assert.StartsWith("== DashboardPage ==", app.Screen.Render());
        }

        [Fact]
        public void EmergencyCallDialsOrSaysTheDeviceCannotCall()
        {
            app.Do("tap Emergency");
            Assert.StartsWith("== Emergency ==", app.Screen.Render());
            Assert.Equal("[dialer] 555-555-0100", Tap("Call Now"));

            // With "phone" listed as missing, the same button shows an alert naming the number
            // instead of opening the dialer.
            Phone.MissingFeatures.Add("phone");
            try
            {
                Assert.Equal("[alert] Phone Not Supported: Phone calls are not supported: 555-555-0100", Tap("Call Now"));
            }
            finally
            {
                Phone.MissingFeatures.Remove("phone");
            }
        }
    }
}
