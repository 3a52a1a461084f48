/*
 * Builds the application's UI pieces: the home, CPU, GPU and HDD panels, screen setup and settings
 * as user controls, and the loading and launch forms. Each Tab variant creates a new TabPage, sets
 * its name and text only when given, and places the control on it by setting the control's parent.
 * Panel callbacks are passed straight into the new control. Program.Main runs the loading form and
 * then the launch form from here.
 */
using System.Windows.Forms;
using SYLENIA.Forms.Home;

namespace SYLENIA
{
    public class Router
    {
        /// <summary>
        /// The callback is set through the object initializer after the control is constructed, so
        /// the constructor cannot use it yet.
        /// </summary>
        public static UserControl CreateHomeCPUUserControl(CPUUserControlDelegate callback)
        {
            return new CPUUserControl() { callback = callback };
        }
        /// <summary>
        /// Leaving tabName or tabText null keeps the TabPage defaults rather than setting null.
        /// Setting uc.Parent adds the control to tabPage.Controls. The control keeps its own size
        /// and is not docked to fill the page.
        /// </summary>
        public static TabPage CreateHomeCPUUserControlTabPage(CPUUserControlDelegate callback, string tabName = null, string tabText = null)
        {
            TabPage tabPage = new TabPage();
            if (tabName != null)
            {
                tabPage.Name = tabName;
            }
            if (tabText != null)
            {
                tabPage.Text = tabText;
            }
            UserControl uc = CreateHomeCPUUserControl(callback);
            if (uc != null)
            {
                uc.Parent = tabPage;
            }
            return tabPage;
        }
        
        public static UserControl CreateHomeGPUUserControl(GPUUserControlDelegate callback)
        {
            return new GPUUserControl() { callback = callback };
        }
        /// <summary>
        /// Same pattern as the CPU tab, with the GPU panel and its callback.
        /// </summary>
        public static TabPage CreateHomeGPUUserControlTabPage(GPUUserControlDelegate callback, string tabName = null, string tabText = null)
        {
            TabPage tabPage = new TabPage();
            if (tabName != null)
            {
                tabPage.Name = tabName;
            }
            if (tabText != null)
            {
                tabPage.Text = tabText;
            }
            UserControl uc = CreateHomeGPUUserControl(callback);
            if (uc != null)
            {
                uc.Parent = tabPage;
            }
            return tabPage;
        }
        
        public static UserControl CreateHomeHDDUserControl(HDDUserControlDelegate callback)
        {
            return new HDDUserControl() { callback = callback };
        }
        /// <summary>
        /// Same pattern as the CPU tab, with the HDD panel and its callback.
        /// </summary>
        public static TabPage CreateHomeHDDUserControlTabPage(HDDUserControlDelegate callback, string tabName = null, string tabText = null)
        {
            TabPage tabPage = new TabPage();
            if (tabName != null)
            {
                tabPage.Name = tabName;
            }
            if (tabText != null)
            {
                tabPage.Text = tabText;
            }
            UserControl uc = CreateHomeHDDUserControl(callback);
            if (uc != null)
            {
                uc.Parent = tabPage;
            }
            return tabPage;
        }
        
        public static UserControl CreateHomePageUserControl()
        {
            return new Forms.HomePage();
        }
        /// <summary>
        /// Same pattern as the panel tabs, but the home page takes no callback.
        /// </summary>
        public static TabPage CreateHomePageUserControlTabPage(string tabName = null, string tabText = null)
        {
            TabPage tabPage = new TabPage();
            if (tabName != null)
            {
                tabPage.Name = tabName;
            }
            if (tabText != null)
            {
                tabPage.Text = tabText;
            }
            UserControl uc = CreateHomePageUserControl();
            if (uc != null)
            {
                uc.Parent = tabPage;
            }
            return tabPage;
        }
        public static UserControl CreateScreenSetupUserControl()
        {
            return new Forms.ScreenSetup();
        }
        /// <summary>
        /// Same pattern, wrapping a new screen-setup control on each call.
        /// </summary>
        public static TabPage CreateScreenSetupUserControlTabPage(string tabName = null, string tabText = null)
        {
            TabPage tabPage = new TabPage();
            if (tabName != null)
            {
                tabPage.Name = tabName;
            }
            if (tabText != null)
            {
                tabPage.Text = tabText;
            }
            UserControl uc = CreateScreenSetupUserControl();
            if (uc != null)
            {
                uc.Parent = tabPage;
            }
            return tabPage;
        }
        public static UserControl CreateSettingsUserControl()
        {
            return new Forms.Settings();
        }
        /// <summary>
        /// Same pattern, wrapping a new settings control on each call.
        /// </summary>
        public static TabPage CreateSettingsUserControlTabPage(string tabName = null, string tabText = null)
        {
            TabPage tabPage = new TabPage();
            if (tabName != null)
            {
                tabPage.Name = tabName;
            }
            if (tabText != null)
            {
                tabPage.Text = tabText;
            }
            UserControl uc = CreateSettingsUserControl();
            if (uc != null)
            {
                uc.Parent = tabPage;
            }
            return tabPage;
        }
        /// <summary>
        /// Each call returns a new form. Application.Run blocks until a form closes, so Main shows
        /// this one only after the loading form has closed.
        /// </summary>
        public static Forms.Index CreateLaunchForm()
        {
            return new Forms.Index();
        }
        public static Forms.LoadingForm CreateLoadingForm()
        {
            return new Forms.LoadingForm();
        }
    }
}
