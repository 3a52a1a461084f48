/*
 * Displays the app version taken from the config file and switches auto-start by adding or
 * removing a value under the machine-wide Run registry key. It opens support pages in a browser
 * and runs a chain of fastboot.exe commands that flash device firmware. The three image buttons
 * share one set of Click and mouse handlers, which branch on the sender's Name, so a renamed
 * button silently stops reacting. Firmware flashing moves from one stage to the next only while
 * each process exits with code 0, updating a progress bar and tip label on the UI thread between
 * stages.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows.Forms;
using SYLENIA.Class;
using Color = System.Drawing.Color;

namespace SYLENIA.Forms
{
    using SYLENIA.Properties;

    public partial class Settings : UserControl, BaseUserControlInterface
    {
        public Settings()
        {
            // Must run before anything else here, because the designer fields such as
            // SoftVersionLabel are null until it has created them.
            InitializeComponent();        

            // Display the currently compiled version number.
            System.Collections.Specialized.NameValueCollection appSettings = ConfigurationManager.AppSettings;

            // Check if the setting for version number exists before using it.
            if (appSettings["Version"] != null)
            {
                SoftVersionLabel.Text = appSettings["Version"];
            }
        }

        /// <summary>
        /// Walks the control tree depth-first and gives each control a new Font with the same
        /// family and style but the requested size. Labels named in the check below are skipped,
        /// and so are any children they hold, because the method returns before recursing.
        /// </summary>
        public void ChangeFontSize(Control control, float newSize)
        {
            if (control is Label)
            {
                if (control.Name == "RJKARGB" || control.Name == "Modeltype_gpu" || control.Name == "Modeltype_drive")
                {
                    return;
                }
            }

            // A new Font object is built because Font.Size is read-only, so the size cannot be
            // changed in place.
            control.Font = new Font(control.Font.FontFamily, newSize, control.Font.Style);

            foreach (Control subControl in control.Controls)
            {
                ChangeFontSize(subControl, newSize);
            }
        }

        /// <summary>
        /// Every time the window handle is created, this extended style is added to whatever the
        /// base class returns.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                // The bitwise OR keeps all existing extended-style bits and only adds this one.
                cp.ExStyle |= 0x02000000; // 打开双缓冲
                return cp;
            }
        }

        /// <summary>
        /// Sets ForeColor on the control and, recursively, on all of its descendants. The three
        /// named labels keep their own colour, and so does anything nested under them.
        /// </summary>
        private void SetControlsForeColor(Control control, Color color)
        {
            if (control is Label)
            {
                if (control.Name == "Label_FirmwareVersion" || control.Name == "Label_SoftwareVersion" ||
                    control.Name == "Label_TemperatureUnit")
                {
                    return;
                }
            }

            control.ForeColor = color;

            foreach (Control subControl in control.Controls)
            {
                SetControlsForeColor(subControl, color);
            }
        }

        //Auto Start
        private void checkBoxAutoStart_CheckedChanged(object sender, EventArgs e)
        {
            // The box starts checked in the designer, and no shown code reads the registry when
            // the control loads. CheckedChanged therefore fires only on a user toggle, and the
            // registry is written only then.
            SetAutoStartEnabled(checkBoxAutoStart.Checked);
        }

        /// <summary>
        /// Returns whether the Run key holds a value named after the executable file. If the key
        /// cannot be opened, it returns default, which is false for bool.
        /// </summary>
        private bool IsAutoStartEnabled()
        {
            // 检查自启动设置
            string appPath = Application.ExecutablePath;
            // Keeps only the text after the last backslash, for example "C:\Apps\Tool.exe" becomes
            // "Tool.exe". With no backslash, LastIndexOf gives -1, and adding 1 makes the start
            // index 0, so the whole path is used.
            string appName = appPath.Substring(appPath.LastIndexOf(@"\") + 1);

            // Opens the 32-bit view of the Run key under HKEY_LOCAL_MACHINE with write access.
            // OpenSubKey returns null when the key does not exist.
            Microsoft.Win32.RegistryKey key =
                Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
                    @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Run", true);

            if (key != null)
                return (key.GetValue(appName) != null);

            return default;
        }

        /// <summary>
        /// Writes or removes the Run entry whose value name is the executable's file name, using
        /// the same name rule as IsAutoStartEnabled so the two methods agree.
        /// </summary>
        private void SetAutoStartEnabled(bool enabled)
        {
            string appPath = Application.ExecutablePath;
            string appName = appPath.Substring(appPath.LastIndexOf(@"\") + 1);

            Microsoft.Win32.RegistryKey key =
                Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
                    @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Run", true);

            if (enabled)
            {
                // The value data is the full executable path. Setting it again overwrites any
                // earlier entry under that name.
                key?.SetValue(appName, appPath);
            }
            else
            {
                // Passing false means a missing value is ignored rather than raising an exception,
                // so disabling twice does nothing the second time.
                key?.DeleteValue(appName, false);
            }
            // The null-conditional calls turn a missing key into a silent no-op for set, delete
            // and close alike.
            key?.Close();
        }

        private void button_UpdateSof_Click(object sender, EventArgs e)
        {
            string url = " ";
            
            // BrowserHelper.Verification is used as a browser executable path; a null or empty
            // result selects the shell branch.
            if (string.IsNullOrEmpty(BrowserHelper.Verification()))
            {
                // The local url is opened only if it contains non-whitespace text. The fixed page
                // on the next line opens either way in this branch.
                if (!string.IsNullOrWhiteSpace(url))
                {
                    Process.Start(url);
                }
                Process.Start("https://www.microsoft.com/zh-cn/edge?form=MA13FJ");
            }
            else
            {
                var process = new Process();
                process.StartInfo.FileName = BrowserHelper.Verification();
                // The url is wrapped in quotes so characters such as '&' or '#' reach the browser
                // as one argument.
                process.StartInfo.Arguments = $"--new-window \"{url}\"";
                process.Start();
            }
        }

        /// <summary>
        /// Opens the product support page. With no browser path it goes through the shell, and
        /// UseShellExecute = true lets the system's default handler open the URL. Otherwise it
        /// launches the returned browser in a new window.
        /// </summary>
        private void CheckUpdate()
        {
            string url = "https://www.vendor.example/en/products_detail.php?ProductID=204#tabs-Support";

            if (string.IsNullOrEmpty(BrowserHelper.Verification()))
            {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
            else
            {
                var process = new Process();
                process.StartInfo.FileName = BrowserHelper.Verification();
                process.StartInfo.Arguments = $"--new-window \"{url}\"";
                process.Start();
            }
        }

        private void Settings_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Both CheckUpdateButton and SoftUpdateButton lead to the same CheckUpdate page, while
        /// FirmwareUpdateButton only shows a message. The cast assumes the sender is a Button, and
        /// names not listed fall through with no action.
        /// </summary>
        private void SettingButtonClick(object sender, EventArgs e)
        {
            string controlName = ((Button)sender).Name;

            switch (controlName)
            {
                case "CheckUpdateButton":
                    CheckUpdate();
                    break;

                case "FirmwareUpdateButton":
                    MessageBox.Show("No firmware upgrade required!");
                    break;

                case "SoftUpdateButton":
                    CheckUpdate();
                    break;
            }
        }

        /// <summary>
        /// Pressing shows the "Down" image, entering and releasing show "Light", and leaving
        /// restores "Def", the image the designer sets at start. Together these give each button a
        /// pressed, hovered and idle look.
        /// </summary>
        private void SettingButton_MouseDown(object sender, MouseEventArgs e)
        {
            string controlName = ((Button)sender).Name;

            switch (controlName)
            {
                case "CheckUpdateButton":
                    CheckUpdateButton.BackgroundImage = Resources.IndexButtonDown_285x64;
                    break;

                case "FirmwareUpdateButton":
                    FirmwareUpdateButton.BackgroundImage = Resources.IndexButtonDown_285x64;
                    break;

                case "SoftUpdateButton":
                    SoftUpdateButton.BackgroundImage = Resources.IndexButtonDown_285x64;
                    break;
            }
        }

        private void SettingButton_MouseEnter(object sender, EventArgs e)
        {
            string controlName = ((Button)sender).Name;

            switch (controlName)
            {
                case "CheckUpdateButton":
                    CheckUpdateButton.BackgroundImage = Resources.IndexButtonLight_285x64;
                    break;

                case "FirmwareUpdateButton":
                    FirmwareUpdateButton.BackgroundImage = Resources.IndexButtonLight_285x64;
                    break;

                case "SoftUpdateButton":
                    SoftUpdateButton.BackgroundImage = Resources.IndexButtonLight_285x64;
                    break;
            }
        }

        private void SettingButton_MouseLeave(object sender, EventArgs e)
        {
            string controlName = ((Button)sender).Name;

            switch (controlName)
            {
                case "CheckUpdateButton":
                    CheckUpdateButton.BackgroundImage = Resources.IndexButtonDef_285x64;
                    break;

                case "FirmwareUpdateButton":
                    FirmwareUpdateButton.BackgroundImage = Resources.IndexButtonDef_285x64;
                    break;

                case "SoftUpdateButton":
                    SoftUpdateButton.BackgroundImage = Resources.IndexButtonDef_285x64;
                    break;
            }
        }

        /// <summary>
        /// Releasing returns to the hover image rather than the default one, since the pointer is
        /// normally still over the button; MouseLeave restores the default later.
        /// </summary>
        private void SettingButton_MouseUp(object sender, MouseEventArgs e)
        {
            string controlName = ((Button)sender).Name;

            switch (controlName)
            {
                case "CheckUpdateButton":
                    CheckUpdateButton.BackgroundImage = Resources.IndexButtonLight_285x64;
                    break;

                case "FirmwareUpdateButton":
                    FirmwareUpdateButton.BackgroundImage = Resources.IndexButtonLight_285x64;
                    break;

                case "SoftUpdateButton":
                    SoftUpdateButton.BackgroundImage = Resources.IndexButtonLight_285x64;
                    break;
            }
        }

        private async void button_UpdateFir_Click(object sender, EventArgs e)
        {
            DialogResult result;
            // The dialog language is chosen from the button's own text. Only the exact text
            // "UpdateFir" gives English, and any other text gives the Chinese dialog.
            if (button_UpdateFir.Text == "UpdateFir")
            {
                result = MessageBox.Show("Whether to upgrade the firmware", "Firmware upgrade operation",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            }
            else
            {
                result = MessageBox.Show("是否确定升级固件", "固件升级操作", MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Information);
            }

            //Whether to confirm the firmware upgrade
            if (result == DialogResult.OK)
            {
                // Kept off until the upgrade ends, so a second click cannot start a second upgrade
                // while the window stays responsive.
                button_UpdateFir.Enabled = false;
                Label_Tips.Visible = true;
                progressBars.Visible = true;
                //LCD update command
                LibUsb.LCD_Updata_CMD();
                // Progress advances in fixed steps (1, 10, 30, 50, 70, 90, 100) after each stage,
                // not from fastboot output. The waits are awaited, so the window keeps painting.
                progressBars.Value = 1;
                // All six Process objects are created up front, but each is only started when its
                // stage is reached.
                await Task.Delay(3000);
                var processBoot = new Process();
                var processRootfs = new Process();
                var processAeolus = new Process();
                var processEnv = new Process();
                var processReboot = new Process();
                var processSecondReboot = new Process();

                //burn-in bootfs
                var startBootInfo = new ProcessStartInfo("fastboot.exe", "flash boot .\\HardwareFirmware\\Firmware\\bootfs.vfat");
                processBoot.StartInfo = startBootInfo;
                processBoot.StartInfo.CreateNoWindow = false;
                processBoot.StartInfo.UseShellExecute = false;
                processBoot.Start();
                // WaitForExit blocks a thread-pool thread instead of the UI thread. Execution then
                // resumes on the form's synchronization context, so the progress bar is updated
                // from its own thread.
                await Task.Run(() => processBoot.WaitForExit());
                progressBars.Value = 10;

                //Burning rootfs
                if (processBoot.ExitCode == 0)
                {
                    // Each fastboot stage starts only after the previous process has exited
                    // with 0, keeping the order boot, rootfs, aeolus, erase env, reboot.
                    var startRootfsInfo = new ProcessStartInfo("fastboot.exe", "flash rootfs .\\HardwareFirmware\\Firmware\\rootfs.ext4");
                    processRootfs.StartInfo = startRootfsInfo;
                    processRootfs.StartInfo.CreateNoWindow = false;
                    processRootfs.StartInfo.UseShellExecute = false;
                    processRootfs.Start();
                    await Task.Run(() => processRootfs.WaitForExit());
                    progressBars.Value = 30;

                    //burn aeolus
                    if (processRootfs.ExitCode == 0)
                    {
                        var startAeolusInfo = new ProcessStartInfo("fastboot.exe", "flash aeolus .\\HardwareFirmware\\Firmware\\aeolus.ext4");
                        processAeolus.StartInfo = startAeolusInfo;
                        processAeolus.StartInfo.CreateNoWindow = false;
                        processAeolus.StartInfo.UseShellExecute = false;
                        processAeolus.Start();
                        await Task.Run(() => processAeolus.WaitForExit());
                        progressBars.Value = 50;

                        //erase env
                        if (processAeolus.ExitCode == 0)
                        {
                            var startEnvInfo = new ProcessStartInfo("fastboot.exe", "erase env");
                            processEnv.StartInfo = startEnvInfo;
                            processEnv.StartInfo.CreateNoWindow = false;
                            processEnv.StartInfo.UseShellExecute = false;
                            processEnv.Start();
                            await Task.Run(() => processEnv.WaitForExit());
                            progressBars.Value = 70;

                            //reboot
                            if (processEnv.ExitCode == 0)
                            {
                                var startRebootInfo = new ProcessStartInfo("fastboot.exe", "reboot");
                                processReboot.StartInfo = startRebootInfo;
                                processReboot.StartInfo.CreateNoWindow = false;
                                processReboot.StartInfo.UseShellExecute = false;
                                // The first reboot is started without waiting for it, and its exit
                                // code is never read. After a one-second delay a second reboot
                                // command is issued.
                                processReboot.Start();
                                progressBars.Value = 90;
                                await Task.Delay(1000);
                                var startSecondRebootInfo = new ProcessStartInfo("fastboot.exe", "reboot");
                                processSecondReboot.StartInfo = startSecondRebootInfo;
                                processSecondReboot.StartInfo.CreateNoWindow = false;
                                processSecondReboot.StartInfo.UseShellExecute = false;
                                processSecondReboot.Start();
                                progressBars.Value = 100;
                                progressBars.Visible = false;
                                Label_Tips.Visible = false;

                                // Only the second reboot is waited on, and only its exit code 0
                                // brings up the success message; the progress bar and tip label
                                // are already hidden by then. A failed stage ends the upgrade
                                // above, with no reboot started and no message.
                                await Task.Run(() => processSecondReboot.WaitForExit());
                                if (processSecondReboot.ExitCode == 0)
                                {
                                    if (button_UpdateFir.Text == "UpdateFir")
                                    {
                                        MessageBox.Show("Hardware upgrade succeeded");
                                    }
                                    else
                                    {
                                        MessageBox.Show("硬件升级成功");
                                    }
                                }
                            }
                        }
                    }
                }
                // Reached after success and after any failed stage alike, because all the nested
                // stage checks close above it. A cancelled dialog skips the whole block, so the
                // button was never disabled in that case.
                button_UpdateFir.Enabled = true;
            }
        }
    }
}
