using System.Windows.Forms;
using Microsoft.Win32;

namespace SYLENIA.Class
{
    public static class AutoStart
    {
        /// <summary>
        /// Sets or deletes the same Run value that the Settings page's AutoStart checkbox reads,
        /// creating the Run key when it is missing.
        /// </summary>
        public static void SetAutoStart(bool enabled)
        {
            string appPath = Application.ExecutablePath;
            string appName = appPath.Substring(appPath.LastIndexOf(@"\") + 1);

            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(
                @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Run"))
            {
                if (enabled)
                {
                    key.SetValue(appName, appPath);
                }
                else
                {
                    key.DeleteValue(appName, false);
                }
            }
        }
    }
}
