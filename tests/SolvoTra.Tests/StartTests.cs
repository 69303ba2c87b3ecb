/*
 * Each test drives the app through a shared fixture: the constructor restarts it, Do sends user
 * actions, and Render returns the screen as text to assert on. The tests cover start-up from a
 * shortcut URI using the asset's settings, the theme toggle surviving a restart, and back handling
 * for popup, page and dashboard.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace SolvoTra.Tests
{
    /// <summary>
    /// Tests in one xUnit collection share the fixture and never run in parallel.
    /// </summary>
    [Collection("app")]
    public class StartTests
    {
        readonly AppFixture app;

        public StartTests(AppFixture app)
        {
            this.app = app;
            // xUnit builds a new instance per test, so each test starts from a fresh restart.
            app.Restart();
        }

        [Fact]
        public void StartShowsTheDashboardWithSettingsFromTheAssetAndAnalyticsStarted()
        {
            // With the file gone, the restart must fall back to the asset's settings.
            File.Delete("appsettings.json");
            try
            {
                app.Restart("solvotra://shortcut/emergency");
                var screen = app.Screen.Render();

                Assert.StartsWith("== DashboardPage ==", screen);
                foreach (var line in new[] { "[card] Foam Calculator", "[card] Friction Loss", "[card] Extinguisher Log", "[card] About", "[button] Stay in touch", "[button] Emergency" })
                {
                    Assert.Contains(line, screen);
                }

                // The App Center key comes from the asset's settings: with it, navigation is logged.
                app.Do("tap Foam Calculator");
                Assert.EndsWith("Message: Navigation\t{\"Pagename\":\"FoamCalculatorPage\"}", app.AnalyticsLog.Last());
            }
            finally
            {
                // Rewriting the file in finally restores the API URL for later tests, even after a
                // failed assertion.
                app.UseSettings(app.ApiUrl);
            }
        }

        [Fact]
        public void ThemeImageSwitchesDarkAndLightAndTheChoiceOutlivesARestart()
        {
            Assert.Contains("(theme: #FF000000)", app.Screen.Render());

            app.Do("tap theme");
            Assert.Contains("(theme: #FFFFFFFF)", app.Screen.Render());

            app.Restart();
            Assert.Contains("(theme: #FFFFFFFF)", app.Screen.Render());

            // Toggling back leaves black for the next test, which expects it at start.
            app.Do("tap theme");
            Assert.Contains("(theme: #FF000000)", app.Screen.Render());
        }

        [Fact]
        public void BackClosesThePopupThenGoesBackThenLeavesTheApp()
        {
            app.Do("tap About", "back");
            Assert.StartsWith("== DashboardPage ==", app.Screen.Render());

            app.Do("tap Friction Loss", "back");
            Assert.StartsWith("== DashboardPage ==", app.Screen.Render());
            // Backing out of a page only returns to the dashboard; back on the dashboard finishes
            // the activity.
            Assert.False(app.Activity.IsFinishing);

            app.Do("back");
            Assert.True(app.Activity.IsFinishing);
        }
    }
}
