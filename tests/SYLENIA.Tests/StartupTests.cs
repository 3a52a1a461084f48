/*
 * Exercises startup and the settings page through the Router factories. It covers the launch
 * form's tabs and buttons, dragging the form by its top strip, the autostart registry value, the
 * check-update browser launch, a firmware upgrade driven by a scripted flasher, and first-start
 * defaults guarded by a flag file. Tests that build the launch form end by calling
 * LibreHelper.Dispose.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using SYLENIA.Class;
using SYLENIA.Helpers.Libre;
using Xunit;

namespace SYLENIA.Tests
{
    public class StartupTests
    {
        [Fact]
        public void LaunchFormJoinsTheThreePagesAndOpensOnScreenSetup()
        {
            using (Forms.Index index = Router.CreateLaunchForm())
            {
                index.Show();
                Application.DoEvents();
                var tabs = (TabControl)index.Controls.Find("IndexTabControl", true)[0];

                Assert.Equal(new[] { "HomePage", "ScreenPage", "SettingsPage" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Name));
                Assert.IsType<Forms.HomePage>(tabs.TabPages[0].Controls[0]);
                Assert.IsType<Forms.ScreenSetup>(tabs.TabPages[1].Controls[0]);
                Assert.IsType<Forms.Settings>(tabs.TabPages[2].Controls[0]);
                // The launch form opens on the middle tab, index 1.
                Assert.Equal(1, tabs.SelectedIndex);

                ((Button)index.Controls.Find("Settings_Btn", true)[0]).PerformClick();
                Assert.Equal(2, tabs.SelectedIndex);
                ((Button)index.Controls.Find("Homepage_Btn", true)[0]).PerformClick();
                Assert.Equal(0, tabs.SelectedIndex);
            }
            LibreHelper.Dispose();
        }

        [Fact]
        public void DraggingTheTopStripKeepsTheGrabbedPointUnderTheCursor()
        {
            using (Forms.Index index = Router.CreateLaunchForm())
            {
                index.Show();
                index.Location = new Point(60, 50);
                Application.DoEvents();
                var strip = index.Controls.Find("IndexTopPanel", true)[0];
                // The grab point is (800, 60) on screen while the form sits at (60, 50).
                Point grab = strip.PointToClient(new Point(800, 60));

                // OnMouseDown and OnMouseMove are protected, so reflection raises them directly.
                // The move event carries zero coordinates, so the expected location depends on
                // Cursor.Position.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(strip, new object[] { new MouseEventArgs(MouseButtons.Left, 1, grab.X, grab.Y, 0) });
                Cursor.Position = new Point(700, 110);
                typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(strip, new object[] { new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0) });

                // The cursor moves from (800, 60) to (700, 110), a shift of (−100, +50), which
                // carries the form from (60, 50) to (−40, 100).
                Assert.Equal(new Point(-40, 100), index.Location);
            }
            LibreHelper.Dispose();
        }

        [Fact]
        public void AutoStartSetsTheRunValueThatTheSettingsCheckboxRemoves()
        {
            const string run = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Run";
            string appPath = Application.ExecutablePath;
            // The value name is the executable's file name, the text after the last backslash; for
            // example, C:\app\SYLENIA.exe gives SYLENIA.exe.
            string appName = appPath.Substring(appPath.LastIndexOf(@"\") + 1);

            AutoStart.SetAutoStart(true);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(run))
            {
                Assert.Equal(appPath, key.GetValue(appName));
            }

            // Unchecking the box on a freshly created settings control removes the value, even
            // though the control is never shown.
            using (UserControl settings = Router.CreateSettingsUserControl())
            {
                ((CheckBox)settings.Controls.Find("checkBoxAutoStart", true)[0]).Checked = false;
            }
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(run))
            {
                Assert.Null(key.GetValue(appName));
            }
        }

        [Fact]
        public void CheckUpdateOpensTheSupportPageInANewEdgeWindow()
        {
            string log = Path.Combine(TestSupport.OpenPanel(), "browser.log");
            // Five levels above the test output folder is taken as the repository root.
            // ProgramFiles is pointed at its stubs folder, so the path the program builds for the
            // browser resolves there.
            Environment.SetEnvironmentVariable("ProgramFiles", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs")));

            using (var form = new Form())
            using (UserControl settings = Router.CreateSettingsUserControl())
            {
                form.Controls.Add(settings);
                form.Show();
                ((Button)settings.Controls.Find("CheckUpdateButton", true)[0]).PerformClick();
            }

            // Waits for a line that ends in a newline, so a log that is still being written is not
            // read.
            TestSupport.WaitFor(() => File.Exists(log) && File.ReadAllText(log).EndsWith("\n"), "the browser stand-in");
            // The last logged line must hold the new-window flag followed by the product's support
            // page address.
            Assert.Equal("--new-window https://www.vendor.example/en/products_detail.php?ProductID=204#tabs-Support", File.ReadAllLines(log).Last());
        }

        [Fact]
        public void FailedFirmwareStageEndsTheUpgradeWhileTheWindowKeepsPainting()
        {
            // A fastboot whose rootfs stage fails, first on PATH.
            string folder = TestSupport.NewFolder();
            string log = Path.Combine(folder, "fastboot.log");
            string fastboot = Path.Combine(folder, "fastboot.exe");
            // The script logs its first two arguments, then exits with the result of the test.
            // That result fails only when the second argument is rootfs, so only that stage fails.
            File.WriteAllText(fastboot, $"#!/bin/sh\necho \"$1 $2\" >> \"{log}\"\n[ \"$2\" != rootfs ]\n");
            Process.Start("chmod", $"+x \"{fastboot}\"").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);

            // As under Application.Run, awaits in a click handler come back on the UI thread.
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // Records each message box once, so the final count is the number of distinct boxes
            // shown.
            var answered = new HashSet<Form>();
            using (var answer = new System.Windows.Forms.Timer { Interval = 50 })
            using (var form = new Form())
            using (UserControl settings = Router.CreateSettingsUserControl())
            {
                // Ticks run on the UI thread while the message loop is pumped, answering each new
                // box with OK so that modal boxes do not stall the upgrade.
                answer.Tick += (sender, e) =>
                {
                    // HashSet.Add returns false for a box already seen, so each box is answered
                    // only once.
                    foreach (Form box in TestSupport.MessageBoxes().Where(answered.Add))
                    {
                        box.DialogResult = DialogResult.OK;
                    }
                };
                answer.Start();
                form.Controls.Add(settings);
                form.Show();
                var upgrade = (Button)settings.Controls.Find("button_UpdateFir", true)[0];

                upgrade.PerformClick();
                // No log right after the click means the handler returned at its first await
                // before running the flasher.
                Assert.False(File.Exists(log), "the click waits for fastboot instead of returning to the message loop");
                // The button becoming enabled again marks the end of the upgrade.
                TestSupport.WaitFor(() => upgrade.Enabled, "the upgrade to end");
            }
            // PATH and the synchronization context are restored so that later tests see neither
            // the script nor this context.
            Environment.SetEnvironmentVariable("PATH", path);
            SynchronizationContext.SetSynchronizationContext(context);

            // The boot stage succeeds and the failing rootfs stage is the last one run; no later
            // stage is attempted.
            Assert.Equal(new[] { "flash boot", "flash rootfs" }, File.ReadAllLines(log));
            // Only one distinct message box was shown during the whole upgrade.
            Assert.Single(answered);
        }

        [Fact]
        public void FirstStartSetsTheDefaultsOnceAndLaterStartsKeepTheChoices()
        {
            string flag = Path.Combine(Application.UserAppDataPath, "myapp.flag");
            // InitSettings is a non-public static method of Program, so it is reached through
            // reflection.
            MethodInfo initSettings = typeof(Router).Assembly.GetType("SYLENIA.Program").GetMethod("InitSettings", BindingFlags.NonPublic | BindingFlags.Static);
            // Without the flag, the next call counts as a first start.
            File.Delete(flag);
            Properties.Settings.Default.Direction = 180;

            initSettings.Invoke(null, null);
            // The first start overwrites 180 with the default of 90 and creates the flag.
            Assert.Equal(90, Properties.Settings.Default.Direction);
            Assert.True(File.Exists(flag));

            Properties.Settings.Default.Direction = 270;
            initSettings.Invoke(null, null);
            // With the flag present, the 270 set after the first start is kept.
            Assert.Equal(270, Properties.Settings.Default.Direction);
            // The direction is set back to 0 so that later tests do not inherit 270.
            Properties.Settings.Default.Direction = 0;
        }
    }
}
