/*
 * The main borderless window. The constructor builds the controls, centers the form and writes the
 * configured version into the footer label. On Load it creates the home, screen setup and settings
 * tab pages once each, in that order, so tab indices 0, 1 and 2 line up with the three menu
 * buttons; it then selects screen setup and starts hardware monitoring. The button handlers swap
 * background images among default, light and pressed, keeping the selected page's button light.
 * Both title-bar buttons and minimizing hide the form to the tray icon, the tray restores it, and
 * dragging the top panel moves the window.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using SYLENIA.Forms;
using SYLENIA.Helpers;
using SYLENIA.Helpers.Libre;
using System.Security.Principal;

namespace SYLENIA.Forms
{
    public partial class Index : Form
    {
        private readonly string Version = "";
        /// <summary>
        /// Null until Load_InvokeRequired creates them; MouseLeave compares the selected tab
        /// against these references.
        /// </summary>
        private TabPage HomePage;
        private TabPage ScreenPage;
        private TabPage SettingsPage;
        /// <summary>
        /// True only between a left press and a left release on the top panel; FormLocationPoint
        /// holds the cursor offset captured at the press.
        /// </summary>
        private bool FormMoveFlag = false;
        private Point FormLocationPoint = new Point();

        public Index()
        {
            InitializeComponent();
            
            this.DoubleBuffered = true;

            CenterToScreen();

            NameValueCollection appSettings = ConfigurationManager.AppSettings;
            if(appSettings["Version"] != null)
            {
                Version = appSettings["Version"];
            }

            Label_VersionsN.Text = "VERSION:" + Version +" © 2023 PRINOVEX Corporation. All rights reserved.";

        }

        /// <summary>
        /// Replays a selection of the screen setup button: MouseUp sets the images first, then
        /// Click switches to tab 1. The handlers read only the sender's Name, so the event args
        /// values do not matter.
        /// </summary>
        void LoadingForm_Callback(object sender, EventArgs e)
        {
            MouseEventArgs clickArgs = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 100);
            IndexButton_MouseUp(SreenSetup_Btn, clickArgs);
            IndexButton_Click(SreenSetup_Btn, clickArgs);
        }

        /// <summary>
        /// If raised off the UI thread, the work is marshalled back with Invoke, and the return
        /// stops it running a second time.
        /// </summary>
        private void Index_Load(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() =>
                {
                    Load_InvokeRequired();
                }));
                return;
            }

            Load_InvokeRequired();
        }

        private void Load_InvokeRequired()
        {
            // Each null check keeps a repeated call from adding duplicate pages. The add order
            // fixes the indices that IndexButton_Click relies on.
            if (HomePage == null)
            {
                HomePage = Router.CreateHomePageUserControlTabPage("HomePage", "HomePage");
                IndexTabControl.TabPages.Add(HomePage);
            }

            if (ScreenPage == null)
            {
                ScreenPage = Router.CreateScreenSetupUserControlTabPage("ScreenPage", "ScreenPage");
                IndexTabControl.TabPages.Add(ScreenPage);
            }

            if (SettingsPage == null)
            {
                SettingsPage = Router.CreateSettingsUserControlTabPage("SettingsPage", "SettingsPage");
                IndexTabControl.TabPages.Add(SettingsPage);
            }

            // Null args are fine here because the handlers use only sender; MouseUp runs before
            // Click so the light image matches the selected tab.
            IndexButton_MouseUp(SreenSetup_Btn, null);
            IndexButton_Click(SreenSetup_Btn, null);

            // The monitor is initialized before Monitoring is started.
            LibreHelper.InitializeHardwareMonitor();
            LibreHelper.Monitoring();
        }
        
        protected override CreateParams CreateParams
        {
            get
            {
                // The composited style makes Windows paint the form and its children bottom to top
                // with double buffering, which cuts flicker when the button images change.
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;  // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        /// <summary>
        /// Returns true only when the current Windows identity is in the built-in Administrators
        /// role; under UAC a non-elevated process gets false.
        /// </summary>
        public static bool IsAdministrator()
        {
            var identity = WindowsIdentity.GetCurrent();
            var principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        private void exitWindowsToolStripMenuItem_Click(object? sender, EventArgs e)
        {
            // Sends the saved Direction setting, cast to a byte, to the device before quitting;
            // IndexFormClosed sends the same command.
            LibUsb.LCD_Auto_Display_CMD((byte)Properties.Settings.Default.Direction);
            Application.Exit();
        }

        private void IndexButton_MouseEnter(object? sender, EventArgs e)
        {
            // Dispatch is on the designer Name strings, so renaming a button without updating
            // these cases silently drops the effect; a sender that is not a Button throws
            // InvalidCastException.
            switch (((Button)sender).Name)
            {
                case "Homepage_Btn":
                    Homepage_Btn.BackgroundImage = Properties.Resources.IndexButtonLight_285x64;
                    break;
                case "SreenSetup_Btn":
                    SreenSetup_Btn.BackgroundImage = Properties.Resources.IndexButtonLight_285x64;
                    break;
                case "Settings_Btn":
                    Settings_Btn.BackgroundImage = Properties.Resources.IndexButtonLight_285x64;
                    break;
            }
        }

        private void IndexButton_MouseLeave(object? sender, EventArgs e)
        {
            // The light image stays on the button whose page is selected, so moving the pointer
            // away does not clear the selection highlight.
            switch (((Button)sender).Name)
            {
                case "Homepage_Btn":
                    if (IndexTabControl.SelectedTab != HomePage)
                        Homepage_Btn.BackgroundImage = Properties.Resources.IndexButtonDef_285x64;
                    break;
                case "SreenSetup_Btn":
                    if (IndexTabControl.SelectedTab != ScreenPage)
                        SreenSetup_Btn.BackgroundImage = Properties.Resources.IndexButtonDef_285x64;
                    break;
                case "Settings_Btn":
                    if (IndexTabControl.SelectedTab != SettingsPage)
                        Settings_Btn.BackgroundImage = Properties.Resources.IndexButtonDef_285x64;
                    break;
            }
        }

        private void IndexButton_MouseDown(object? sender, MouseEventArgs e)
        {
            switch (((Button)sender).Name)
            {
                case "Homepage_Btn":
                    Homepage_Btn.BackgroundImage = Properties.Resources.IndexButtonDown_285x64;
                    break;
                case "SreenSetup_Btn":
                    SreenSetup_Btn.BackgroundImage = Properties.Resources.IndexButtonDown_285x64;
                    break;
                case "Settings_Btn":
                    Settings_Btn.BackgroundImage = Properties.Resources.IndexButtonDown_285x64;
                    break;
            }
        }

        private void IndexButton_MouseUp(object? sender, MouseEventArgs e)
        {
            // Lights the released button and resets the other two, which leaves exactly one lit
            // button.
            switch (((Button)sender).Name)
            {
                case "Homepage_Btn":
                    Homepage_Btn.BackgroundImage = Properties.Resources.IndexButtonLight_285x64;
                    SreenSetup_Btn.BackgroundImage = Properties.Resources.IndexButtonDef_285x64;
                    Settings_Btn.BackgroundImage = Properties.Resources.IndexButtonDef_285x64;
                    break;
                case "SreenSetup_Btn":
                    SreenSetup_Btn.BackgroundImage = Properties.Resources.IndexButtonLight_285x64;
                    Homepage_Btn.BackgroundImage = Properties.Resources.IndexButtonDef_285x64;
                    Settings_Btn.BackgroundImage = Properties.Resources.IndexButtonDef_285x64;
                    break;
                case "Settings_Btn":
                    Settings_Btn.BackgroundImage = Properties.Resources.IndexButtonLight_285x64;
                    Homepage_Btn.BackgroundImage = Properties.Resources.IndexButtonDef_285x64;
                    SreenSetup_Btn.BackgroundImage = Properties.Resources.IndexButtonDef_285x64;
                    break;
            }
        }

        private void IndexButton_Click(object? sender, EventArgs e)
        {
            // The SelectedIndex is written only when it changes, so clicking the current page's
            // button does not set it again.
            switch (((Button)sender).Name)
            {
                case "Homepage_Btn":
                    if (IndexTabControl.SelectedIndex != 0)
                        IndexTabControl.SelectedIndex = 0;
                    break;
                case "SreenSetup_Btn":
                    if (IndexTabControl.SelectedIndex != 1)
                        IndexTabControl.SelectedIndex = 1;
                    break;
                case "Settings_Btn":
                    if (IndexTabControl.SelectedIndex != 2)
                        IndexTabControl.SelectedIndex = 2;
                    break;
            }
        }

        private void Index_Resize(object? sender, EventArgs e)
        {
            // A minimize from the taskbar also goes to the tray, because Hide removes the window
            // from the taskbar.
            if (WindowState == FormWindowState.Minimized)
            {
                notifyIcons.Visible = true;
                Hide();
            }
        }

        private void Index_Minimization(object? sender, EventArgs e)
        {
            notifyIcons.Visible = true;
            Hide();
        }

        private void notifyIcon_DoubleClick(object? sender, EventArgs e)
        {
            // Show comes first, then WindowState is reset, so a form hidden while minimized comes
            // back in normal size.
            Show();
            WindowState = FormWindowState.Normal;
            Focus();
        }

        #region Form拖曳區
        private void Form_MouseDown(object? sender, MouseEventArgs e)
        {
            // Resets the offset for any press; only a left press stores a new one and starts the
            // drag.
            FormLocationPoint = new Point();
            if (e.Button == MouseButtons.Left)
            {
                FormLocationPoint = new Point(e.X, e.Y);
                FormMoveFlag = true;
            }
        }

        private void Form_MouseMove(object? sender, MouseEventArgs e)
        {
            if (FormMoveFlag)
            {
                // Example: a press at panel point (100, 10) and a cursor now at screen (600, 300)
                // give a Location of (500, 290).
                Point point = MousePosition;
                Point p = new Point(point.X - FormLocationPoint.X, point.Y - FormLocationPoint.Y);
                Location = p;
            }
        }

        private void Form_MouseUp(object? sender, MouseEventArgs e)
        {
            // Only a left release ends the drag.
            if (e.Button == MouseButtons.Left)
            {
                FormMoveFlag = false;
            }
        }
        #endregion
        private void openWindowsToolStripMenuItem_Click(object? sender, EventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
            Focus();
        }
        
        private void IndexFormClosed(object? sender, FormClosedEventArgs e)
        {
            // Sends the same Direction command as the exit menu item when the form closes.
            LibUsb.LCD_Auto_Display_CMD((byte)Properties.Settings.Default.Direction);
        }
    }
}
