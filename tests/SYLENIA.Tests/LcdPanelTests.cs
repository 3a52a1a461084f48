/*
 * Drives the LCD output path end to end against the panel folder that TestSupport.OpenPanel
 * returns. A one-colour picture must arrive as a full RGB565 frame, brightness and direction
 * commands must be logged with their checksum byte, and a panel held by another program must be
 * opened again once it is freed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SYLENIA.Tests
{
    public class LcdPanelTests
    {
        [Fact]
        public void FrameOfOneColourReachesThePanelAsRgb565()
        {
            string panel = TestSupport.OpenPanel();
            string picture = Path.Combine(TestSupport.NewFolder(), "colour.png");
            using (var bitmap = new Bitmap(240, 240))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.FromArgb(0x12, 0x34, 0x56));
                }
                bitmap.Save(picture, ImageFormat.Png);
            }

            var lcd = new LcdImage(null, null, null, Color.White, Color.White, Color.White);

            // R 0x12 -> 00010, G 0x34 -> 001101, B 0x56 -> 01010: 0x11AA, sent low byte first.
            byte[] frame = TestSupport.WaitForFrame(panel, 0xAA, 0x11, () => lcd.BackGroundImage = PictureAnalysis.LoadImageFile(picture));
            // The whole buffer arrives. Every pixel i holds the low byte at i*2 and the high byte
            // at i*2+1.
            Assert.Equal(LcdImage.LCD_BUF_LENGHT, frame.Length);
            Assert.True(Enumerable.Range(0, 240 * 240).All(i => frame[i * 2] == 0xAA && frame[i * 2 + 1] == 0x11));
        }

        [Fact]
        public void BrightnessAndDirectionCommandCarriesItsChecksum()
        {
            string panel = TestSupport.OpenPanel();

            Assert.True(LibUsb.LCDSetBrightDir(8, 180));
            Assert.True(LibUsb.LCDSetBrightDir(3, 45));

            // The two commands just sent are the last two lines of the log, oldest first.
            string[] log = File.ReadAllLines(Path.Combine(panel, "control.log"));
            // The last byte makes the eight bytes sum to 0xFF: 0x81+0x04+0x02 = 0x87 and 0xFF−0x87
            // = 0x78; likewise 0x81+0x04+0x05 = 0x8A gives 0x75.
            Assert.Equal("81 04 02 00 00 00 00 78", log[log.Length - 2]);
            Assert.Equal("81 04 00 05 00 00 00 75", log[log.Length - 1]);
        }

        [Fact]
        public void PanelHeldByAnotherProgramIsOpenedAgainOnceFree()
        {
            string panel = TestSupport.OpenPanel();
            string busy = Path.Combine(panel, "busy");
            // While this file exists the panel counts as held by another program; deleting it
            // frees the panel.
            File.WriteAllText(busy, "");

            // The send fails, so the polling timer tries to open the busy panel, fails and says so
            // from its own thread.
            LibUsb.LCDSetBrightDir(8, 180);
            TestSupport.WaitFor(() => TestSupport.MessageBoxes().Any(), "the failed open's message");
            File.Delete(busy);

            // Retries the send until it succeeds, which shows the timer opened the panel again
            // without a restart.
            TestSupport.WaitFor(() => LibUsb.LCDSetBrightDir(8, 180), "the panel to open again");
            foreach (Form box in TestSupport.MessageBoxes())
            {
                // Each box is closed through BeginInvoke because it belongs to the thread that
                // opened it, not to the test thread.
                box.BeginInvoke(new Action(() => box.DialogResult = DialogResult.OK));
            }
        }
    }
}
