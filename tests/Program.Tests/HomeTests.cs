/*
 * Checks the main Home form. On close it must store its position in the application settings and
 * start there next time. The minimize button must minimize it, and each menu button must leave
 * exactly its own page in panelDesktop.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using homepage;
using Xunit;

namespace Program.Tests
{
    public class HomeTests
    {
        [Fact]
        public void ClosingKeepsThePlaceForTheNextStart()
        {
            // The Settings class is reached through reflection, and its static Default property
            // gives the shared object that holds playerLocation.
            object settings = typeof(Home).Assembly.GetType("homepage.Properties.Settings")
                .GetProperty("Default", BindingFlags.Static | BindingFlags.Public).GetValue(null);
            Home home = new Home();
            home.Show();
            home.Location = new Point(123, 45);
            UiHelper.Click(home, "btn_close");
            Assert.True(home.IsDisposed);
            // Reload rereads the saved values and drops the in-memory ones. The next assert
            // therefore proves the position was persisted on close, not just assigned.
            settings.GetType().GetMethod("Reload").Invoke(settings, null);
            Assert.Equal(new Point(123, 45), settings.GetType().GetProperty("playerLocation").GetValue(settings));
            Assert.Equal(new Point(123, 45), new Home().Location);
        }

        [Fact]
        public void MinimizeButtonMinimizes()
        {
            Home home = new Home();
            // This form is never shown, so the button's OnClick is raised through UiHelper.Call
            // instead of a click.
            UiHelper.Call(UiHelper.Get<Button>(home, "btn_minisize"), "OnClick", System.EventArgs.Empty);
            Assert.Equal(FormWindowState.Minimized, home.WindowState);
            home.Dispose();
        }

        [Fact]
        public void MenuButtonsOpenTheirPages()
        {
            Home home = new Home();
            home.Show();
            Panel desktop = UiHelper.Get<Panel>(home, "panelDesktop");
            UiHelper.Click(home, "btn_communicat");
            // Assert.Single shows that each button replaces the panel's content instead of adding
            // its page beside the previous one.
            Assert.IsType<homepage.View.SERIAL.Port>(Assert.Single(desktop.Controls.Cast<Control>()));
            UiHelper.Click(home, "btnRTU");
            Assert.IsType<homepage.View.RTU.RTUParamSet>(Assert.Single(desktop.Controls.Cast<Control>()));
            UiHelper.Click(home, "btnDTU");
            Assert.IsType<homepage.View.DTU.btnDTUParamSet>(Assert.Single(desktop.Controls.Cast<Control>()));
            home.Close();
        }
    }
}
