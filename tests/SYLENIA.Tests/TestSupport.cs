using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The program keeps one AppInstance, one USB connection and one set of settings per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SYLENIA.Tests
{
    internal static class TestSupport
    {
        /// <summary>
        /// Pumps the message loop until the condition holds; fails after 10 seconds.
        /// </summary>
        public static void WaitFor(Func<bool> condition, string what)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 10000, "timed out waiting for " + what);
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// The message boxes open now, on any thread.
        /// </summary>
        public static Form[] MessageBoxes()
        {
            return Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray();
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "sylenia-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static string _panelFolder;

        /// <summary>
        /// Opens USB as Program.Main does, with the stand-in panel (stubs/lcd-panel, loaded
        /// through LD_LIBRARY_PATH) writing into a fresh folder; returns that folder.
        /// </summary>
        public static string OpenPanel()
        {
            if (_panelFolder == null)
            {
                _panelFolder = NewFolder();
                // Mono makes one marshaling control for every WindowsFormsSynchronizationContext, on
                // the first thread that uses the type: here the tests' own thread, not the USB timer's.
                _ = WindowsFormsSynchronizationContext.AutoInstall;
                Environment.SetEnvironmentVariable("LCD_PANEL_DIR", _panelFolder);
                LibUsb.Open();
                WaitFor(() => LibUsb.LCDSetBrightDir(4, 0), "the panel to open");
            }
            return _panelFolder;
        }

        /// <summary>
        /// Draws until the panel holds a whole frame whose first pixel has the given RGB565 bytes:
        /// LcdImage drops a frame drawn while another is still being sent.
        /// </summary>
        public static byte[] WaitForFrame(string panel, byte low, byte high, Action draw)
        {
            string path = Path.Combine(panel, "frame.rgb565");
            byte[] frame = null;
            WaitFor(() =>
            {
                draw();
                Thread.Sleep(100);
                frame = File.Exists(path) ? File.ReadAllBytes(path) : null;
                return frame != null && frame[0] == low && frame[1] == high;
            }, "a frame at the panel");
            return frame;
        }
    }
}
