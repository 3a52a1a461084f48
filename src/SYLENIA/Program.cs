using System;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;
using SYLENIA.Class;

namespace SYLENIA
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // First-start settings are applied before the elevation check, so they may be applied
            // by the process that only relaunches itself.
            InitSettings();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            // Only an elevated process registers autostart, opens USB and shows the UI. Otherwise
            // it relaunches itself through runas and exits.
            if (principal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                AutoStart.SetAutoStart(true);
                LibUsb.Open();
                // Two message loops run in sequence: the launch form opens only after the loading
                // form has closed.
                Application.Run(Router.CreateLoadingForm());
                Application.Run(Router.CreateLaunchForm());
            }
            else
            {
                ProcessStartInfo processStartInfo = new ProcessStartInfo
                {
                    UseShellExecute = true,
                    WorkingDirectory = Environment.CurrentDirectory,
                    FileName = Application.ExecutablePath,
                    Verb = "runas"
                };

                try
                {
                    // If the user declines the elevation prompt, Process.Start throws and this
                    // process simply ends without showing any UI.
                    Process.Start(processStartInfo);
                }
                catch
                {
                    return;
                }

                Application.Exit();
            }

        }

        private static void InitSettings()
        {
            var flagPath = Path.Combine(Application.UserAppDataPath, "myapp.flag");

            // On the first start the flag file is missing: the radio-button choice and the
            // 90-degree direction are set and saved, and the flag is made so that later starts
            // keep the user's choices.
            if (!File.Exists(flagPath))
            {
                Properties.Settings.Default.Info_RB = "radioButton_None";
                Properties.Settings.Default.Direction = 90;
                Properties.Settings.Default.Save();
                File.Create(flagPath).Dispose();
            }
        }
    }
}
