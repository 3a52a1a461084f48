/*
 * Hosts the screen setup page in a shown form. It checks that an information choice updates the
 * saved setting, the app-wide KYC value and the LCD text. It also checks that a picture picked
 * from the imgs library and applied reaches the panel as a frame, and is then deleted from disk
 * and from the list.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using SYLENIA.Forms;
using Xunit;

namespace SYLENIA.Tests
{
    public class ScreenSetupTests
    {
        private static Form ShowScreenSetup(out ScreenSetup page)
        {
            var form = new Form();
            var tabs = new TabControl { Dock = DockStyle.Fill };
            TabPage tab = Router.CreateScreenSetupUserControlTabPage("ScreenPage", "ScreenPage");
            tabs.TabPages.Add(tab);
            form.Controls.Add(tabs);
            form.Show();
            Application.DoEvents();
            // The page is taken as the tab's first child control; the cast fails if anything else
            // comes first.
            page = (ScreenSetup)tab.Controls[0];
            return form;
        }

        [Fact]
        public void InformationChoiceReachesTheLcdTextAndIsSaved()
        {
            AppInstance.Instance.LibreModel.CpuTempValue = 47;
            using (Form form = ShowScreenSetup(out ScreenSetup page))
            {
                ((RadioButton)form.Controls.Find("radioButton_CPUTempF", true)[0]).Checked = true;

                Assert.Equal("radioButton_CPUTempF", Properties.Settings.Default.Info_RB);
                Assert.Equal(LCDKYCEnum.CPUTempF, AppInstance.Instance.KYC);
                Assert.Equal("CPU Temp", page.LcdImage.Title);
                // 47 °C gives 47 × 9/5 + 32 = 116.6, shown as 117, so the value is rounded rather
                // than cut off.
                Assert.Equal("117", page.LcdImage.Value);
                Assert.Equal("℉", page.LcdImage.Unit);

                ((RadioButton)form.Controls.Find("radioButton_None", true)[0]).Checked = true;
                // Choosing None empties the value shown on the LCD.
                Assert.Equal("", page.LcdImage.Value);
            }
        }

        [Fact]
        public void LibraryPictureAppliedReachesTheFrame()
        {
            string panel = TestSupport.OpenPanel();
            // The library lists pictures from an imgs folder beside the executable, so the picture
            // is saved there before the page is created.
            string imgs = Path.Combine(Application.StartupPath, "imgs");
            Directory.CreateDirectory(imgs);
            using (var bitmap = new Bitmap(240, 240))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.Blue);
                }
                bitmap.Save(Path.Combine(imgs, "blue.png"), ImageFormat.Png);
            }
            using (Form form = ShowScreenSetup(out ScreenSetup page))
            {
                var library = (ListBox)form.Controls.Find("LibraryListBox", true)[0];
                // Items are paths relative to the startup folder, so the same relative path
                // selects the new picture.
                library.SelectedItem = Path.Combine("imgs", "blue.png");
                var apply = (Button)form.Controls.Find("button_Apply", true)[0];

                // Pure blue is 0x001F in RGB565 (red 0, green 0, blue 31), sent low byte first as
                // 0x1F then 0x00.
                TestSupport.WaitForFrame(panel, 0x1F, 0x00, apply.PerformClick);

                ((Button)form.Controls.Find("button_DEL", true)[0]).PerformClick();
                // Delete removes both the file and its list entry.
                Assert.False(File.Exists(Path.Combine(imgs, "blue.png")));
                Assert.False(library.Items.Contains(Path.Combine("imgs", "blue.png")));
            }
        }
    }
}
