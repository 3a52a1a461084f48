/*
 * Hosts the home page user control in a shown form and checks how it reacts to the process-wide
 * LibreModel: how many drive buttons it shows, which drive a button selects, and which temperature
 * unit it uses. Both tests fill the model first and change Memory only after the page is up,
 * before they read any label.
 */
using System.Windows.Forms;
using SYLENIA.Helpers.Libre;
using Xunit;

namespace SYLENIA.Tests
{
    public class HomePageTests
    {
        /// <summary>
        /// Show followed by DoEvents lets the page handle its load and layout messages before a
        /// test looks up its controls.
        /// </summary>
        private static Form ShowHomePage()
        {
            var form = new Form();
            var tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.TabPages.Add(Router.CreateHomePageUserControlTabPage("HomePage", "HomePage"));
            form.Controls.Add(tabs);
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static Control Find(Control parent, string name)
        {
            // Searches all descendants. A missing name throws IndexOutOfRangeException instead of
            // returning null.
            return parent.Controls.Find(name, true)[0];
        }

        [Fact]
        public void DriveButtonsFollowTheNumberOfDrives()
        {
            LibreModel model = AppInstance.Instance.LibreModel;
            // The model is shared by every test, so the drive list is cleared first to leave
            // exactly two entries.
            model.ListHardStorage.Clear();
            model.ListHardStorage.Add(new LibreModel.HardStorage { Name = "Drive A" });
            model.ListHardStorage.Add(new LibreModel.HardStorage { Name = "Drive B" });
            using (Form form = ShowHomePage())
            {
                model.Memory = "1%";

                Assert.True(Find(form, "HDD1HButton").Visible);
                Assert.True(Find(form, "HDD2HButton").Visible);
                // Two drives give two visible buttons, and the third button stays hidden.
                Assert.False(Find(form, "HDD3HButton").Visible);

                ((Button)Find(form, "HDD2HButton")).PerformClick();
                Application.DoEvents();
                Assert.Equal("Drive B", Find(form, "DRIVE II").Controls.Find("NameLabel", true)[0].Text);
            }
        }

        [Fact]
        public void TemperatureShowsInFahrenheitWhenSelected()
        {
            LibreModel model = AppInstance.Instance.LibreModel;
            model.CpuTempValue = 25;
            model.BoardFan = "980";
            using (Form form = ShowHomePage())
            {
                ((RadioButton)Find(form, "TempFRadioButton")).Checked = true;
                model.Memory = "2%";

                Assert.False(Properties.Settings.Default.SelectiveUnit);
                // 25 °C converts as 25 × 9/5 + 32 = 77 °F. The SelectiveUnit assertion shows that
                // Fahrenheit is stored as false.
                Assert.Equal("77℉", Find(form, "TemperatureValueLabel").Text);
                // The fan text passes through unchanged. Celsius is selected again afterwards so
                // that the unit setting, which these radio buttons change, is set back for later
                // tests.
                Assert.Equal("980", Find(form, "CPURPMLabel").Text);
                ((RadioButton)Find(form, "TempCRadioButton")).Checked = true;
            }
        }
    }
}
