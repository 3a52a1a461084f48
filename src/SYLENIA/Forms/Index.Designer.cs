using System.Drawing;
using System.Windows.Forms;

namespace SYLENIA.Forms
{
    partial class Index
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Index));
            IndexTopPanel = new Panel();
            CLoseButton = new Button();
            MinimizationButton = new Button();
            IndexTabControl = new TabControl();
            Homepage_Btn = new Button();
            SreenSetup_Btn = new Button();
            Settings_Btn = new Button();
            IndexMenuPanel = new Panel();
            LogoImageBox = new PictureBox();
            PumpImageBox = new PictureBox();
            pictureBoxicon = new PictureBox();
            Label_VersionsN = new Label();
            notifyIcons = new NotifyIcon(components);
            contextMenuStrips = new ContextMenuStrip(components);
            openWindowsToolStripMenuItem = new ToolStripMenuItem();
            exitWindowsToolStripMenuItem = new ToolStripMenuItem();
            IndexTopPanel.SuspendLayout();
            IndexMenuPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)LogoImageBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PumpImageBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxicon).BeginInit();
            contextMenuStrips.SuspendLayout();
            SuspendLayout();
            // 
            // IndexTopPanel
            // 
            IndexTopPanel.BackColor = Color.FromArgb(42, 42, 42);
            IndexTopPanel.Controls.Add(CLoseButton);
            IndexTopPanel.Controls.Add(MinimizationButton);
            resources.ApplyResources(IndexTopPanel, "IndexTopPanel");
            IndexTopPanel.Name = "IndexTopPanel";
            IndexTopPanel.MouseDown += Form_MouseDown;
            IndexTopPanel.MouseMove += Form_MouseMove;
            IndexTopPanel.MouseUp += Form_MouseUp;
            // 
            // CLoseButton
            // 
            CLoseButton.BackColor = Color.Transparent;
            CLoseButton.FlatAppearance.BorderSize = 0;
            CLoseButton.FlatAppearance.MouseDownBackColor = Color.Red;
            CLoseButton.FlatAppearance.MouseOverBackColor = Color.Red;
            resources.ApplyResources(CLoseButton, "CLoseButton");
            CLoseButton.ForeColor = Color.White;
            CLoseButton.Name = "CLoseButton";
            CLoseButton.UseVisualStyleBackColor = false;
            CLoseButton.Click += Index_Minimization;
            // 
            // MinimizationButton
            // 
            MinimizationButton.BackColor = Color.Transparent;
            MinimizationButton.FlatAppearance.BorderSize = 0;
            MinimizationButton.FlatAppearance.MouseDownBackColor = Color.Blue;
            MinimizationButton.FlatAppearance.MouseOverBackColor = Color.Blue;
            resources.ApplyResources(MinimizationButton, "MinimizationButton");
            MinimizationButton.ForeColor = Color.White;
            MinimizationButton.Name = "MinimizationButton";
            MinimizationButton.UseVisualStyleBackColor = false;
            MinimizationButton.Click += Index_Minimization;
            // 
            // IndexTabControl
            // 
            resources.ApplyResources(IndexTabControl, "IndexTabControl");
            IndexTabControl.Name = "IndexTabControl";
            IndexTabControl.SelectedIndex = 0;
            IndexTabControl.TabStop = false;
            // 
            // Homepage_Btn
            // 
            Homepage_Btn.BackColor = Color.Transparent;
            Homepage_Btn.BackgroundImage = Properties.Resources.IndexButtonDef_285x64;
            Homepage_Btn.Cursor = Cursors.Hand;
            Homepage_Btn.FlatAppearance.BorderSize = 0;
            Homepage_Btn.FlatAppearance.MouseDownBackColor = Color.Transparent;
            Homepage_Btn.FlatAppearance.MouseOverBackColor = Color.Transparent;
            resources.ApplyResources(Homepage_Btn, "Homepage_Btn");
            Homepage_Btn.ForeColor = Color.White;
            Homepage_Btn.Name = "Homepage_Btn";
            Homepage_Btn.UseVisualStyleBackColor = false;
            Homepage_Btn.Click += IndexButton_Click;
            Homepage_Btn.MouseDown += IndexButton_MouseDown;
            Homepage_Btn.MouseEnter += IndexButton_MouseEnter;
            Homepage_Btn.MouseLeave += IndexButton_MouseLeave;
            Homepage_Btn.MouseUp += IndexButton_MouseUp;
            // 
            // SreenSetup_Btn
            // 
            SreenSetup_Btn.BackColor = Color.Transparent;
            SreenSetup_Btn.BackgroundImage = Properties.Resources.IndexButtonDef_285x64;
            SreenSetup_Btn.Cursor = Cursors.Hand;
            SreenSetup_Btn.FlatAppearance.BorderSize = 0;
            SreenSetup_Btn.FlatAppearance.MouseDownBackColor = Color.Transparent;
            SreenSetup_Btn.FlatAppearance.MouseOverBackColor = Color.Transparent;
            resources.ApplyResources(SreenSetup_Btn, "SreenSetup_Btn");
            SreenSetup_Btn.ForeColor = Color.White;
            SreenSetup_Btn.Name = "SreenSetup_Btn";
            SreenSetup_Btn.UseVisualStyleBackColor = false;
            SreenSetup_Btn.Click += IndexButton_Click;
            SreenSetup_Btn.MouseDown += IndexButton_MouseDown;
            SreenSetup_Btn.MouseEnter += IndexButton_MouseEnter;
            SreenSetup_Btn.MouseLeave += IndexButton_MouseLeave;
            SreenSetup_Btn.MouseUp += IndexButton_MouseUp;
            // 
            // Settings_Btn
            // 
            Settings_Btn.BackColor = Color.Transparent;
            Settings_Btn.BackgroundImage = Properties.Resources.IndexButtonDef_285x64;
            resources.ApplyResources(Settings_Btn, "Settings_Btn");
            Settings_Btn.Cursor = Cursors.Hand;
            Settings_Btn.FlatAppearance.BorderSize = 0;
            Settings_Btn.FlatAppearance.MouseDownBackColor = Color.Transparent;
            Settings_Btn.FlatAppearance.MouseOverBackColor = Color.Transparent;
            Settings_Btn.ForeColor = Color.White;
            Settings_Btn.Name = "Settings_Btn";
            Settings_Btn.UseVisualStyleBackColor = false;
            Settings_Btn.Click += IndexButton_Click;
            Settings_Btn.MouseDown += IndexButton_MouseDown;
            Settings_Btn.MouseEnter += IndexButton_MouseEnter;
            Settings_Btn.MouseLeave += IndexButton_MouseLeave;
            Settings_Btn.MouseUp += IndexButton_MouseUp;
            // 
            // IndexMenuPanel
            // 
            IndexMenuPanel.BackColor = Color.FromArgb(42, 42, 42);
            IndexMenuPanel.BackgroundImage = Properties.Resources.IndexPanelBackGround_309x800;
            resources.ApplyResources(IndexMenuPanel, "IndexMenuPanel");
            IndexMenuPanel.Controls.Add(LogoImageBox);
            IndexMenuPanel.Controls.Add(PumpImageBox);
            IndexMenuPanel.Controls.Add(Settings_Btn);
            IndexMenuPanel.Controls.Add(Homepage_Btn);
            IndexMenuPanel.Controls.Add(SreenSetup_Btn);
            IndexMenuPanel.Name = "IndexMenuPanel";
            // 
            // LogoImageBox
            // 
            LogoImageBox.BackColor = Color.Transparent;
            resources.ApplyResources(LogoImageBox, "LogoImageBox");
            LogoImageBox.Image = Properties.Resources.Logo_139x44;
            LogoImageBox.Name = "LogoImageBox";
            LogoImageBox.TabStop = false;
            // 
            // PumpImageBox
            // 
            PumpImageBox.BackColor = Color.Transparent;
            resources.ApplyResources(PumpImageBox, "PumpImageBox");
            PumpImageBox.Image = Properties.Resources.PUMP_270x262;
            PumpImageBox.Name = "PumpImageBox";
            PumpImageBox.TabStop = false;
            // 
            // pictureBoxicon
            // 
            resources.ApplyResources(pictureBoxicon, "pictureBoxicon");
            pictureBoxicon.Name = "pictureBoxicon";
            pictureBoxicon.TabStop = false;
            // 
            // Label_VersionsN
            // 
            resources.ApplyResources(Label_VersionsN, "Label_VersionsN");
            Label_VersionsN.BackColor = Color.Transparent;
            Label_VersionsN.ForeColor = Color.Gray;
            Label_VersionsN.Name = "Label_VersionsN";
            // 
            // notifyIcons
            // 
            notifyIcons.ContextMenuStrip = contextMenuStrips;
            resources.ApplyResources(notifyIcons, "notifyIcons");
            notifyIcons.DoubleClick += notifyIcon_DoubleClick;
            // 
            // contextMenuStrips
            // 
            contextMenuStrips.ImageScalingSize = new Size(28, 28);
            contextMenuStrips.Items.AddRange(new ToolStripItem[] { openWindowsToolStripMenuItem, exitWindowsToolStripMenuItem });
            contextMenuStrips.Name = "contextMenuStrips";
            resources.ApplyResources(contextMenuStrips, "contextMenuStrips");
            // 
            // openWindowsToolStripMenuItem
            // 
            openWindowsToolStripMenuItem.Name = "openWindowsToolStripMenuItem";
            resources.ApplyResources(openWindowsToolStripMenuItem, "openWindowsToolStripMenuItem");
            openWindowsToolStripMenuItem.Click += openWindowsToolStripMenuItem_Click;
            // 
            // exitWindowsToolStripMenuItem
            // 
            exitWindowsToolStripMenuItem.Name = "exitWindowsToolStripMenuItem";
            resources.ApplyResources(exitWindowsToolStripMenuItem, "exitWindowsToolStripMenuItem");
            exitWindowsToolStripMenuItem.Click += exitWindowsToolStripMenuItem_Click;
            // 
            // Index
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.FromArgb(43, 43, 43);
            Controls.Add(IndexTopPanel);
            Controls.Add(Label_VersionsN);
            Controls.Add(IndexMenuPanel);
            Controls.Add(IndexTabControl);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            Name = "Index";
            FormClosed += IndexFormClosed;
            Load += Index_Load;
            Resize += Index_Resize;
            IndexTopPanel.ResumeLayout(false);
            IndexMenuPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)LogoImageBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)PumpImageBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxicon).EndInit();
            contextMenuStrips.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Button Homepage_Btn;
        private Button SreenSetup_Btn;
        private Button Settings_Btn;
        private Label Label_VersionsN;
        private NotifyIcon notifyIcons;
        private ContextMenuStrip contextMenuStrips;
        private ToolStripMenuItem openWindowsToolStripMenuItem;
        private ToolStripMenuItem exitWindowsToolStripMenuItem;
        private Panel IndexMenuPanel;
        private PictureBox pictureBoxicon;
        private Panel IndexTopPanel;
        private Button CLoseButton;
        private Button MinimizationButton;
        private TabControl IndexTabControl;
        private PictureBox LogoImageBox;
        private PictureBox PumpImageBox;
    }
}
