using System.Linq;
using Android.StandIn;
using SolvoTra.Droid.PlatformServices;
using SolvoTra.Forms.Features.AboutUs;
using Xunit;

namespace SolvoTra.Tests
{
    [Collection("app")]
    public class ApiTests
    {
        readonly AppFixture app;

        public ApiTests(AppFixture app)
        {
            this.app = app;
            app.Restart();
        }

        /// <summary>
        /// The mark is taken before the tap, so the prompt, the loading line and the response alert
        /// all count as lines shown since it.
        /// </summary>
        int SignUp(string answer)
        {
            var mark = app.Mark;
            app.Do("tap Stay in touch");
            app.Answer(answer);
            return mark;
        }

        [Fact]
        public void StayInTouchSignsUpOrShowsTheServersErrorsOrTheOfflineMessage()
        {
            var mark = SignUp("me@example.com");
            Assert.Equal("[alert] Thank you: You've been subscribed successfully", app.Expect(mark, "[alert]"));
            AppFixture.WaitFor(() => app.ApiOutput.Contains("newsletter: me@example.com"));

            mark = SignUp("not-an-address");
            Assert.Equal("[alert] Error: Email address is invalid", app.Expect(mark, "[alert]"));

            // The count taken here lets the final assertion prove that neither the cancelled
            // prompt nor the offline sign-up sent a request.
            var requests = app.ApiOutput.Count;
            mark = SignUp("cancel");
            Assert.DoesNotContain(app.ShownSince(mark), l => l.StartsWith("[loading]") || l.StartsWith("[alert]"));

            app.Do("airplane on");
            try
            {
                mark = SignUp("me@example.com");
                Assert.Equal("[alert] Error: You are offline. Please connect to Wifi or data to continue.", app.Expect(mark, "[alert]"));
                // The offline error appears without any loading indicator being shown.
                Assert.DoesNotContain(app.ShownSince(mark), l => l.StartsWith("[loading]"));
            }
            finally
            {
                app.Do("airplane off");
            }
            Assert.Equal(requests, app.ApiOutput.Count);
        }

        [Fact]
        public void ContactUsChecksEachFieldWhenLeftAndSendsOnlyAValidForm()
        {
            // Email and phone warnings are set as those fields are typed and left. "joe@example"
            // and the nine-digit "555123456" are both flagged, and Submit stays disabled until
            // they are corrected.
            app.Do("tap About", "tap Contact Us", "type Name = Joe Smith", "type Email Address = joe@example", "type Phone number = 555123456", "type Message = Need foam");
            var form = app.ViewModel<ContactUsPageViewModel>();
            Assert.True(form.IsEmailWarningVisible);
            Assert.True(form.IsPhoneNumberWarningVisible);
            Assert.False(form.IsNameWarningVisible);
            Assert.Contains("[button] Submit (disabled)", app.Screen.Render());

            app.Do("type Email Address = joe@example.com", "type Phone number = 5551234567");
            var mark = app.Mark;
            app.Do("tap Submit");

            Assert.Equal("[alert] Thank You: You've been subscribed successfully.", app.Expect(mark, "[alert]"));
            AppFixture.WaitFor(() => app.ApiOutput.Contains("contact-us: Joe Smith <joe@example.com> 5551234567: Need foam"));
            // A successful send closes the form back to the About page.
            Assert.StartsWith("== AboutUsPage ==", app.Screen.Render());

            // Close dismisses the form without sending and also returns to About.
            app.Do("tap Contact Us", "tap close");
            Assert.StartsWith("== AboutUsPage ==", app.Screen.Render());
        }

        [Fact]
        public void AStoredApiKeyAuthorisesRequestsSoAWrongOneIsRefusedQuietly()
        {
            // The key is stored through a separate KeyValueStorageService instance, and the app
            // still uses it on the next sign-up.
            var storage = new KeyValueStorageService();
            storage.Store("ApiKey", "wrong-key");
            try
            {
                var requests = app.ApiOutput.Count;
                var mark = SignUp("me@example.com");
                // WaitIdle lets the request and any response finish before the test checks that no
                // alert was shown and no request reached the server.
                Phone.WaitIdle();
                Assert.DoesNotContain(app.ShownSince(mark), l => l.StartsWith("[alert]"));
                Assert.Equal(requests, app.ApiOutput.Count);
            }
            finally
            {
                storage.Delete("ApiKey");
            }
        }

        [Fact]
        public void AFailingRequestIsLoggedAsACrashAndTheErrorShowsOnceInTwoSeconds()
        {
            // Every request now goes to a loopback port where nothing listens. Restart is needed
            // so the app reads the rewritten appsettings.json.
            app.UseSettings(AppFixture.FreeLoopbackUrl());
            try
            {
                app.Restart();
                // Each refused request adds one Crashes line to the analytics log.
                int Crashes() => app.AnalyticsLog.Count(l => l.StartsWith("Crashes\tRefit.ApiRequestException: Connection refused"));
                var crashes = Crashes();
                var mark = SignUp("me@example.com");
                app.Expect(mark, "[alert] Error: Unable to connect");
                // The second sign-up follows the first at once. Both failures are logged, so the
                // count rises by two.
                SignUp("me@example.com");
                AppFixture.WaitFor(() => Crashes() == crashes + 2);

                // Only one error alert has been shown since the first mark, even though two
                // requests failed.
                Assert.Single(app.ShownSince(mark), l => l.StartsWith("[alert]"));
            }
            finally
            {
                app.UseSettings(app.ApiUrl);
            }
        }
    }
}
