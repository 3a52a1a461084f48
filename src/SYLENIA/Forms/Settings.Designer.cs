namespace SYLENIA.Forms
{
    partial class Settings
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Settings));
            this.ComputerPictureBox = new System.Windows.Forms.PictureBox();
            this.FenveNoARGBLabel = new System.Windows.Forms.Label();
            this.FirmwareVersionImageLabel = new System.Windows.Forms.Label();
            this.SoftwareVersionImageLabel = new System.Windows.Forms.Label();
            this.SoftVersionLabel = new System.Windows.Forms.Label();
            this.button_UpdateFir = new System.Windows.Forms.Button();
            this.button_UpdateSof = new System.Windows.Forms.Button();
            this.Label_Tips = new System.Windows.Forms.Label();
            this.progressBars = new System.Windows.Forms.ProgressBar();
            this.CheckUpdateButton = new System.Windows.Forms.Button();
            this.checkBoxAutoStart = new System.Windows.Forms.CheckBox();
            this.FirmwareVersionLabel = new System.Windows.Forms.Label();
            this.FirmwareUpdateButton = new System.Windows.Forms.Button();
            this.SoftUpdateButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.ComputerPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ComputerPictureBox
            // 
            resources.ApplyResources(this.ComputerPictureBox, "ComputerPictureBox");
            this.ComputerPictureBox.Image = global::SYLENIA.Properties.Resources.Computer_862x369;
            this.ComputerPictureBox.Name = "ComputerPictureBox";
            this.ComputerPictureBox.TabStop = false;
            // 
            // FenveNoARGBLabel
            // 
            resources.ApplyResources(this.FenveNoARGBLabel, "FenveNoARGBLabel");
            this.FenveNoARGBLabel.BackColor = System.Drawing.Color.Transparent;
            this.FenveNoARGBLabel.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.FenveNoARGBLabel.Name = "FenveNoARGBLabel";
            // 
            // FirmwareVersionImageLabel
            // 
            this.FirmwareVersionImageLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.FirmwareVersionImageLabel, "FirmwareVersionImageLabel");
            this.FirmwareVersionImageLabel.ForeColor = System.Drawing.Color.Gray;
            this.FirmwareVersionImageLabel.Name = "FirmwareVersionImageLabel";
            // 
            // SoftwareVersionImageLabel
            // 
            this.SoftwareVersionImageLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.SoftwareVersionImageLabel, "SoftwareVersionImageLabel");
            this.SoftwareVersionImageLabel.ForeColor = System.Drawing.Color.Gray;
            this.SoftwareVersionImageLabel.Name = "SoftwareVersionImageLabel";
            // 
            // SoftVersionLabel
            // 
            resources.ApplyResources(this.SoftVersionLabel, "SoftVersionLabel");
            this.SoftVersionLabel.BackColor = System.Drawing.Color.Transparent;
            this.SoftVersionLabel.ForeColor = System.Drawing.Color.White;
            this.SoftVersionLabel.Name = "SoftVersionLabel";
            // 
            // button_UpdateFir
            // 
            resources.ApplyResources(this.button_UpdateFir, "button_UpdateFir");
            this.button_UpdateFir.Name = "button_UpdateFir";
            this.button_UpdateFir.UseVisualStyleBackColor = true;
            this.button_UpdateFir.Click += new System.EventHandler(this.button_UpdateFir_Click);
            // 
            // button_UpdateSof
            // 
            resources.ApplyResources(this.button_UpdateSof, "button_UpdateSof");
            this.button_UpdateSof.Name = "button_UpdateSof";
            this.button_UpdateSof.UseVisualStyleBackColor = true;
            this.button_UpdateSof.Click += new System.EventHandler(this.button_UpdateSof_Click);
            // 
            // Label_Tips
            // 
            resources.ApplyResources(this.Label_Tips, "Label_Tips");
            this.Label_Tips.BackColor = System.Drawing.Color.Transparent;
            this.Label_Tips.Name = "Label_Tips";
            // 
            // progressBars
            // 
            resources.ApplyResources(this.progressBars, "progressBars");
            this.progressBars.Name = "progressBars";
            // 
            // CheckUpdateButton
            // 
            this.CheckUpdateButton.BackColor = System.Drawing.Color.Transparent;
            this.CheckUpdateButton.BackgroundImage = global::SYLENIA.Properties.Resources.IndexButtonDef_285x64;
            resources.ApplyResources(this.CheckUpdateButton, "CheckUpdateButton");
            this.CheckUpdateButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CheckUpdateButton.FlatAppearance.BorderSize = 0;
            this.CheckUpdateButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.CheckUpdateButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.CheckUpdateButton.ForeColor = System.Drawing.Color.White;
            this.CheckUpdateButton.Name = "CheckUpdateButton";
            this.CheckUpdateButton.UseVisualStyleBackColor = false;
            this.CheckUpdateButton.Click += new System.EventHandler(this.SettingButtonClick);
            this.CheckUpdateButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SettingButton_MouseDown);
            this.CheckUpdateButton.MouseEnter += new System.EventHandler(this.SettingButton_MouseEnter);
            this.CheckUpdateButton.MouseLeave += new System.EventHandler(this.SettingButton_MouseLeave);
            this.CheckUpdateButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SettingButton_MouseUp);
            // 
            // checkBoxAutoStart
            // 
            resources.ApplyResources(this.checkBoxAutoStart, "checkBoxAutoStart");
            this.checkBoxAutoStart.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAutoStart.Checked = true;
            this.checkBoxAutoStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAutoStart.Name = "checkBoxAutoStart";
            this.checkBoxAutoStart.UseVisualStyleBackColor = false;
            this.checkBoxAutoStart.CheckedChanged += new System.EventHandler(this.checkBoxAutoStart_CheckedChanged);
            // 
            // FirmwareVersionLabel
            // 
            resources.ApplyResources(this.FirmwareVersionLabel, "FirmwareVersionLabel");
            this.FirmwareVersionLabel.BackColor = System.Drawing.Color.Transparent;
            this.FirmwareVersionLabel.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.FirmwareVersionLabel.Name = "FirmwareVersionLabel";
            // 
            // FirmwareUpdateButton
            // 
            this.FirmwareUpdateButton.BackColor = System.Drawing.Color.Transparent;
            this.FirmwareUpdateButton.BackgroundImage = global::SYLENIA.Properties.Resources.IndexButtonDef_285x64;
            resources.ApplyResources(this.FirmwareUpdateButton, "FirmwareUpdateButton");
            this.FirmwareUpdateButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FirmwareUpdateButton.FlatAppearance.BorderSize = 0;
            this.FirmwareUpdateButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.FirmwareUpdateButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.FirmwareUpdateButton.ForeColor = System.Drawing.Color.White;
            this.FirmwareUpdateButton.Name = "FirmwareUpdateButton";
            this.FirmwareUpdateButton.UseVisualStyleBackColor = false;
            this.FirmwareUpdateButton.Click += new System.EventHandler(this.SettingButtonClick);
            this.FirmwareUpdateButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SettingButton_MouseDown);
            this.FirmwareUpdateButton.MouseEnter += new System.EventHandler(this.SettingButton_MouseEnter);
            this.FirmwareUpdateButton.MouseLeave += new System.EventHandler(this.SettingButton_MouseLeave);
            this.FirmwareUpdateButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SettingButton_MouseUp);
            // 
            // SoftUpdateButton
            // 
            this.SoftUpdateButton.BackColor = System.Drawing.Color.Transparent;
            this.SoftUpdateButton.BackgroundImage = global::SYLENIA.Properties.Resources.IndexButtonDef_285x64;
            resources.ApplyResources(this.SoftUpdateButton, "SoftUpdateButton");
            this.SoftUpdateButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SoftUpdateButton.FlatAppearance.BorderSize = 0;
            this.SoftUpdateButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.SoftUpdateButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.SoftUpdateButton.ForeColor = System.Drawing.Color.White;
            this.SoftUpdateButton.Name = "SoftUpdateButton";
            this.SoftUpdateButton.UseVisualStyleBackColor = false;
            this.SoftUpdateButton.Click += new System.EventHandler(this.SettingButtonClick);
            this.SoftUpdateButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SettingButton_MouseDown);
            this.SoftUpdateButton.MouseEnter += new System.EventHandler(this.SettingButton_MouseEnter);
            this.SoftUpdateButton.MouseLeave += new System.EventHandler(this.SettingButton_MouseLeave);
            this.SoftUpdateButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SettingButton_MouseUp);
            // 
            // Settings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(43, 43, 43);
            this.BackgroundImage = global::SYLENIA.Properties.Resources.SettingBackGround_971x780;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.SoftUpdateButton);
            this.Controls.Add(this.FirmwareUpdateButton);
            this.Controls.Add(this.FirmwareVersionLabel);
            this.Controls.Add(this.checkBoxAutoStart);
            this.Controls.Add(this.CheckUpdateButton);
            this.Controls.Add(this.progressBars);
            this.Controls.Add(this.Label_Tips);
            this.Controls.Add(this.button_UpdateSof);
            this.Controls.Add(this.button_UpdateFir);
            this.Controls.Add(this.SoftVersionLabel);
            this.Controls.Add(this.SoftwareVersionImageLabel);
            this.Controls.Add(this.FirmwareVersionImageLabel);
            this.Controls.Add(this.FenveNoARGBLabel);
            this.Controls.Add(this.ComputerPictureBox);
            this.DoubleBuffered = true;
            this.Name = "Settings";
            this.Load += new System.EventHandler(this.Settings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ComputerPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox ComputerPictureBox;
        private System.Windows.Forms.Label FenveNoARGBLabel;
        private System.Windows.Forms.Label FirmwareVersionImageLabel;
        private System.Windows.Forms.Label SoftwareVersionImageLabel;
        private System.Windows.Forms.Label SoftVersionLabel;
        private System.Windows.Forms.Button button_UpdateFir;
        private System.Windows.Forms.Button button_UpdateSof;
        private System.Windows.Forms.Label Label_Tips;
        private System.Windows.Forms.ProgressBar progressBars;
        private System.Windows.Forms.Button CheckUpdateButton;
        private System.Windows.Forms.CheckBox checkBoxAutoStart;
        private System.Windows.Forms.Label FirmwareVersionLabel;
        private System.Windows.Forms.Button FirmwareUpdateButton;
        private System.Windows.Forms.Button SoftUpdateButton;
    }
}
