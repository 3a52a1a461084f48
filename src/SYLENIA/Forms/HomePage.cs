/*
 * Builds a home page with a column of device buttons and a tab control holding one CPU page, one
 * GPU page and five drive pages created through Router. On load it restores the temperature-unit
 * radio buttons from settings, adds the tabs, subscribes to the shared LibreModel's
 * PropertyChanged and runs that handler once so the initial state is shown straight away. Each
 * model change, moved onto the UI thread, shows as many drive buttons as the model lists storage
 * entries, up to five, and passes BoardFan to the callback. All seven buttons share handlers that
 * switch on the control Name to swap background images and select a tab by its fixed index. The
 * CPU and GPU pages send text back into the two RPM labels.
 */
using System.ComponentModel;
using SYLENIA.Forms.Home;
using SYLENIA.Helpers;
using SYLENIA.Helpers.Libre;

namespace SYLENIA.Forms
{
	using SYLENIA.Properties;

	public class HomePage : UserControl, BaseUserControlInterface
	{
		/// <summary>
		/// Set by the host; on every model change, including the one forced at load, it receives
		/// the model's BoardFan value.
		/// </summary>
		public CPUUserControlDelegate? callback;

		private TabPage? HomeCPUPage;
		private TabPage? HomeGPUPage;
		private TabPage? HomeHDD1Page;
		private TabPage? HomeHDD2Page;
		private TabPage? HomeHDD3Page;
		private TabPage? HomeHDD4Page;
		private TabPage? HomeHDD5Page;

		private IContainer? components = null;
		private Button CPUHButton;
		private Button GPUHButton;
		private Button HDD1HButton;
		private PictureBox HomePageRpmPictureBox;
		private Button HDD2HButton;
		private Button HDD3HButton;
		private Label CPURPMLabel;
		private Label GPURPMLabel;
		private Button HDD4HButton;
		private Button HDD5HButton;
		private Panel DevicePanel;
		private TabControl HomeTabControl;
		private RadioButton TempCRadioButton;
		private RadioButton TempFRadioButton;

		public HomePage()
		{
			InitializeComponent();
			Dock = DockStyle.Fill;
			DoubleBuffered = true;
		}

		private void HomePage_Load(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new Action(() => { Load_InvokeRequired(); }));
				return;
			}

			Load_InvokeRequired();
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams prams = base.CreateParams;
				// This extended style makes the window paint all its child controls bottom to top
				// in one double-buffered pass, which works with DoubleBuffered to cut flicker when
				// images swap.
				prams.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
				return prams;
			}
		}

		private void Load_InvokeRequired()
		{
			LibreModel? lm = AppInstance.Instance.LibreModel;
			// Setting Checked here raises TempRadioButton_CheckedChanged, so loading writes the
			// same unit back to settings and saves them.
			if (!Properties.Settings.Default.SelectiveUnit)
			{
				TempCRadioButton.Checked = false;
				TempFRadioButton.Checked = true;
			}
			else
			{
				TempCRadioButton.Checked = true;
				TempFRadioButton.Checked = false;
			}
			InitTabPage();

			if (lm != null) lm.PropertyChanged += LibreModel_PropertyChanged;
			// The call with null sender and args syncs the drive buttons and callback before any
			// model event arrives.
			LibreModel_PropertyChanged(null, null);

			// The shared model outlives this page, so the handler is removed when the page goes.
			if (lm != null) Disposed += (s, args) => lm.PropertyChanged -= LibreModel_PropertyChanged;
		}

		private void HDDButtonCheck(object? sender, EventArgs? e)
		{
			LibreModel? lm = AppInstance.Instance.LibreModel;
			if (lm != null)
			{
				// Each count shows that many drive buttons in order and hides the rest; for
				// example, 3 shows HDD1 to HDD3 and hides HDD4 and HDD5, and anything above 4,
				// such as 7, falls to default and shows all five.
				switch (lm.ListHardStorage.Count)
				{
					case 0:
						HDD1HButton.Hide();
						HDD2HButton.Hide();
						HDD3HButton.Hide();
						HDD4HButton.Hide();
						HDD5HButton.Hide();
						break;

					case 1:
						HDD1HButton.Show();
						HDD2HButton.Hide();
						HDD3HButton.Hide();
						HDD4HButton.Hide();
						HDD5HButton.Hide();
						break;

					case 2:
						HDD1HButton.Show();
						HDD2HButton.Show();
						HDD3HButton.Hide();
						HDD4HButton.Hide();
						HDD5HButton.Hide();
						break;

					case 3:
						HDD1HButton.Show();
						HDD2HButton.Show();
						HDD3HButton.Show();
						HDD4HButton.Hide();
						HDD5HButton.Hide();
						break;

					case 4:
						HDD1HButton.Show();
						HDD2HButton.Show();
						HDD3HButton.Show();
						HDD4HButton.Show();
						HDD5HButton.Hide();
						break;

					default:
						HDD1HButton.Show();
						HDD2HButton.Show();
						HDD3HButton.Show();
						HDD4HButton.Show();
						HDD5HButton.Show();
						break;
				}
			}
		}

		private void LibreModel_PropertyChanged(object? sender, PropertyChangedEventArgs? e)
		{
			LibreModel? lm = AppInstance.Instance.LibreModel;
			if (lm != null)
			{
				// Model events may be raised off the UI thread, so the button visibility change
				// and the callback are run through Invoke.
				if (InvokeRequired)
				{
					Invoke(new Action(() =>
					{
						HDDButtonCheck(sender, e);
						callback?.Invoke(lm.BoardFan);
					}));
					return;
				}

				HDDButtonCheck(sender, e);
				callback?.Invoke(lm.BoardFan);
			}
		}

		/// <summary>
		/// Each call appends a further set of pages. The button handlers assume the order CPU 0,
		/// GPU 1, then drives 1 to 5 at indices 2 to 6, which holds only when every Router call
		/// returns a page.
		/// </summary>
		public void InitTabPage()
		{
			HomeCPUPage = Router.CreateHomeCPUUserControlTabPage(CPUUserControl_Callback, null, null);
			if (HomeCPUPage != null) HomeTabControl.TabPages.Add(HomeCPUPage);

			HomeGPUPage = Router.CreateHomeGPUUserControlTabPage(GPUUserControl_Callback, null, null);
			if (HomeGPUPage != null) HomeTabControl.TabPages.Add(HomeGPUPage);

			HomeHDD1Page = Router.CreateHomeHDDUserControlTabPage(null, "DRIVE I", "DRIVE 1");
			if (HomeHDD1Page != null) HomeTabControl.TabPages.Add(HomeHDD1Page);

			HomeHDD2Page = Router.CreateHomeHDDUserControlTabPage(null, "DRIVE II", "DRIVE 2");
			if (HomeHDD2Page != null) HomeTabControl.TabPages.Add(HomeHDD2Page);

			HomeHDD3Page = Router.CreateHomeHDDUserControlTabPage(null, "DRIVE III", "DRIVE 3");
			if (HomeHDD3Page != null) HomeTabControl.TabPages.Add(HomeHDD3Page);

			HomeHDD4Page = Router.CreateHomeHDDUserControlTabPage(null, "DRIVE IV", "DRIVE 4");
			if (HomeHDD4Page != null) HomeTabControl.TabPages.Add(HomeHDD4Page);

			HomeHDD5Page = Router.CreateHomeHDDUserControlTabPage(null, "DRIVE V", "DRIVE 5");
			if (HomeHDD5Page != null) HomeTabControl.TabPages.Add(HomeHDD5Page);
		}

		/// <summary>
		/// Passed to Router for the CPU page; the text it is given goes into CPURPMLabel unchanged.
		/// </summary>
		private void CPUUserControl_Callback(string v)
		{
			CPURPMLabel.Text = v;
		}

		private void GPUUserControl_Callback(string v)
		{
			GPURPMLabel.Text = v;
		}

		/// <summary>
		/// Shows the pressed image while the mouse button is held; all five drive buttons share one
		/// image set, so the drive case sets it on the sender.
		/// </summary>
		private void HomePageMouseDown(object sender, MouseEventArgs e)
		{
			Button b = (Button)sender;
			switch (b.Name)
			{
				case "CPUHButton":
					CPUHButton.BackgroundImage = Resources.CPUDown_171x64;
					break;
				case "GPUHButton":
					GPUHButton.BackgroundImage = Resources.GPUDown_171x64;
					break;
				case "HDD1HButton":
				case "HDD2HButton":
				case "HDD3HButton":
				case "HDD4HButton":
				case "HDD5HButton":
					b.BackgroundImage = Resources.HDDDown_171x64;
					break;
			}
		}

		private void HomePageMouseEnter(object sender, EventArgs e)
		{
			Button b = (Button)sender;
			switch (b.Name)
			{
				case "CPUHButton":
					CPUHButton.BackgroundImage = Resources.CPULight_171x64;
					break;
				case "GPUHButton":
					GPUHButton.BackgroundImage = Resources.GPULight_171x64;
					break;
				case "HDD1HButton":
				case "HDD2HButton":
				case "HDD3HButton":
				case "HDD4HButton":
				case "HDD5HButton":
					b.BackgroundImage = Resources.HDDLight_171x64;
					break;
			}
		}

		/// <summary>
		/// Restores the plain image unless this button's tab is the selected one, so the active
		/// button keeps its highlight after the pointer leaves.
		/// </summary>
		private void HomePageMouseLeave(object sender, EventArgs e)
		{
			Button b = (Button)sender;
			switch (b.Name)
			{
				case "CPUHButton":
					if(HomeTabControl.SelectedIndex != 0)
						CPUHButton.BackgroundImage = Resources.CPUDefine_171x64;
					break;
				case "GPUHButton":
					if(HomeTabControl.SelectedIndex != 1)
						GPUHButton.BackgroundImage = Resources.GPUDefine_171x64;
					break;
				case "HDD1HButton":
					if(HomeTabControl.SelectedIndex != 2)
						HDD1HButton.BackgroundImage = Resources.HDDDefine_171x64;
					break;
				case "HDD2HButton":
					if(HomeTabControl.SelectedIndex != 3)
						HDD2HButton.BackgroundImage = Resources.HDDDefine_171x64;
					break;
				case "HDD3HButton":
					if(HomeTabControl.SelectedIndex != 4)
						HDD3HButton.BackgroundImage = Resources.HDDDefine_171x64;
					break;
				case "HDD4HButton":
					if(HomeTabControl.SelectedIndex != 5)
						HDD4HButton.BackgroundImage = Resources.HDDDefine_171x64;
					break;
				case "HDD5HButton":
					if(HomeTabControl.SelectedIndex != 6)
						HDD5HButton.BackgroundImage = Resources.HDDDefine_171x64;
					break;
			}
		}

		/// <summary>
		/// Highlights the released button and resets every other button to its plain image, so only
		/// one button looks selected. For a drive button all five drive buttons are reset first,
		/// then the sender is lit.
		/// </summary>
		private void HomePageMouseUp(object sender, MouseEventArgs e)
		{
			Button b = (Button)sender;
			switch (b.Name)
			{
				case "CPUHButton":
					CPUHButton.BackgroundImage = Resources.CPULight_171x64;
					GPUHButton.BackgroundImage = Resources.GPUDefine_171x64;
					HDD1HButton.BackgroundImage = Resources.HDDDefine_171x64;
					HDD2HButton.BackgroundImage = Resources.HDDDefine_171x64;
					HDD3HButton.BackgroundImage = Resources.HDDDefine_171x64;
					HDD4HButton.BackgroundImage = Resources.HDDDefine_171x64;
					HDD5HButton.BackgroundImage = Resources.HDDDefine_171x64;
					break;
				case "GPUHButton":
					GPUHButton.BackgroundImage = Resources.GPULight_171x64;
					CPUHButton.BackgroundImage = Resources.CPUDefine_171x64;
					HDD1HButton.BackgroundImage = Resources.HDDDefine_171x64;
					HDD2HButton.BackgroundImage = Resources.HDDDefine_171x64;
					HDD3HButton.BackgroundImage = Resources.HDDDefine_171x64;
					HDD4HButton.BackgroundImage = Resources.HDDDefine_171x64;
					HDD5HButton.BackgroundImage = Resources.HDDDefine_171x64;
					break;
				case "HDD1HButton":
				case "HDD2HButton":
				case "HDD3HButton":
				case "HDD4HButton":
				case "HDD5HButton":
					GPUHButton.BackgroundImage = Resources.GPUDefine_171x64;
					CPUHButton.BackgroundImage = Resources.CPUDefine_171x64;
					HDD1HButton.BackgroundImage = Resources.HDDDefine_171x64;
					HDD2HButton.BackgroundImage = Resources.HDDDefine_171x64;
					HDD3HButton.BackgroundImage = Resources.HDDDefine_171x64;
					HDD4HButton.BackgroundImage = Resources.HDDDefine_171x64;
					HDD5HButton.BackgroundImage = Resources.HDDDefine_171x64;
					b.BackgroundImage = Resources.HDDLight_171x64;
					break;
			}
		}

		/// <summary>
		/// Maps each button Name to a tab index; the check skips setting SelectedIndex when that
		/// tab is already shown.
		/// </summary>
		private void HomePageButton_Click(object sender, EventArgs e)
		{
			Button b = (Button)sender;
			switch (b.Name)
			{
				case "CPUHButton":
					if(HomeTabControl.SelectedIndex != 0)
						HomeTabControl.SelectedIndex = 0;
					break;
				case "GPUHButton":
					if(HomeTabControl.SelectedIndex != 1)
						HomeTabControl.SelectedIndex = 1;
					break;
				case "HDD1HButton":
					if(HomeTabControl.SelectedIndex != 2)
						HomeTabControl.SelectedIndex = 2;
					break;
				case "HDD2HButton":
					if(HomeTabControl.SelectedIndex != 3)
						HomeTabControl.SelectedIndex = 3;
					break;
				case "HDD3HButton":
					if(HomeTabControl.SelectedIndex != 4)
						HomeTabControl.SelectedIndex = 4;
					break;
				case "HDD4HButton":
					if(HomeTabControl.SelectedIndex != 5)
						HomeTabControl.SelectedIndex = 5;
					break;
				case "HDD5HButton":
					if(HomeTabControl.SelectedIndex != 6)
						HomeTabControl.SelectedIndex = 6;
					break;
			}
		}

		/// <summary>
		/// Only TempCRadioButton is wired to this handler. Because the two radio buttons share a
		/// container, choosing F unchecks C and raises it with Checked false, which stores false;
		/// choosing C stores true.
		/// </summary>
		private void TempRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton r = (RadioButton)sender;
			if (r.Checked == true && r.Name == TempCRadioButton.Name)
			{
				Properties.Settings.Default.SelectiveUnit = true;
			}
			else
			{
				Properties.Settings.Default.SelectiveUnit = false;
			}
			Properties.Settings.Default.Save();
		}

		/// <summary>
		/// Only the designer container is disposed here; the model handler is removed through the
		/// Disposed event added at load.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The seven buttons are wired to the same five handlers, which branch on Name, so each
		/// Name string set here must match the cases in those handlers.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(HomePage));
			CPUHButton = new Button();
			GPUHButton = new Button();
			HDD1HButton = new Button();
			HomePageRpmPictureBox = new PictureBox();
			HDD2HButton = new Button();
			HDD3HButton = new Button();
			CPURPMLabel = new Label();
			GPURPMLabel = new Label();
			HDD4HButton = new Button();
			HDD5HButton = new Button();
			DevicePanel = new Panel();
			HomeTabControl = new TabControl();
			TempCRadioButton = new RadioButton();
			TempFRadioButton = new RadioButton();
			((ISupportInitialize)HomePageRpmPictureBox).BeginInit();
			DevicePanel.SuspendLayout();
			SuspendLayout();
			// 
			// CPUHButton
			// 
			resources.ApplyResources(CPUHButton, "CPUHButton");
			CPUHButton.Cursor = Cursors.Hand;
			CPUHButton.FlatAppearance.BorderSize = 0;
			CPUHButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			CPUHButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			CPUHButton.Name = "CPUHButton";
			CPUHButton.UseVisualStyleBackColor = true;
			CPUHButton.Click += HomePageButton_Click;
			CPUHButton.MouseDown += HomePageMouseDown;
			CPUHButton.MouseEnter += HomePageMouseEnter;
			CPUHButton.MouseLeave += HomePageMouseLeave;
			CPUHButton.MouseUp += HomePageMouseUp;
			// 
			// GPUHButton
			// 
			resources.ApplyResources(GPUHButton, "GPUHButton");
			GPUHButton.Cursor = Cursors.Hand;
			GPUHButton.FlatAppearance.BorderSize = 0;
			GPUHButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			GPUHButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			GPUHButton.Name = "GPUHButton";
			GPUHButton.UseVisualStyleBackColor = true;
			GPUHButton.Click += HomePageButton_Click;
			GPUHButton.MouseDown += HomePageMouseDown;
			GPUHButton.MouseEnter += HomePageMouseEnter;
			GPUHButton.MouseLeave += HomePageMouseLeave;
			GPUHButton.MouseUp += HomePageMouseUp;
			// 
			// HDD1HButton
			// 
			resources.ApplyResources(HDD1HButton, "HDD1HButton");
			HDD1HButton.Cursor = Cursors.Hand;
			HDD1HButton.FlatAppearance.BorderSize = 0;
			HDD1HButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			HDD1HButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			HDD1HButton.ForeColor = Color.White;
			HDD1HButton.Name = "HDD1HButton";
			HDD1HButton.UseVisualStyleBackColor = true;
			HDD1HButton.Click += HomePageButton_Click;
			HDD1HButton.MouseDown += HomePageMouseDown;
			HDD1HButton.MouseEnter += HomePageMouseEnter;
			HDD1HButton.MouseLeave += HomePageMouseLeave;
			HDD1HButton.MouseUp += HomePageMouseUp;
			// 
			// HomePageRpmPictureBox
			// 
			HomePageRpmPictureBox.BackColor = Color.FromArgb(52, 52, 52);
			HomePageRpmPictureBox.BackgroundImage = Resources.HomeRpmBackGround_773x169;
			resources.ApplyResources(HomePageRpmPictureBox, "HomePageRpmPictureBox");
			HomePageRpmPictureBox.Name = "HomePageRpmPictureBox";
			HomePageRpmPictureBox.TabStop = false;
			// 
			// HDD2HButton
			// 
			resources.ApplyResources(HDD2HButton, "HDD2HButton");
			HDD2HButton.Cursor = Cursors.Hand;
			HDD2HButton.FlatAppearance.BorderSize = 0;
			HDD2HButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			HDD2HButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			HDD2HButton.ForeColor = Color.White;
			HDD2HButton.Name = "HDD2HButton";
			HDD2HButton.UseVisualStyleBackColor = true;
			HDD2HButton.Click += HomePageButton_Click;
			HDD2HButton.MouseDown += HomePageMouseDown;
			HDD2HButton.MouseEnter += HomePageMouseEnter;
			HDD2HButton.MouseLeave += HomePageMouseLeave;
			HDD2HButton.MouseUp += HomePageMouseUp;
			// 
			// HDD3HButton
			// 
			resources.ApplyResources(HDD3HButton, "HDD3HButton");
			HDD3HButton.Cursor = Cursors.Hand;
			HDD3HButton.FlatAppearance.BorderSize = 0;
			HDD3HButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			HDD3HButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			HDD3HButton.ForeColor = Color.White;
			HDD3HButton.Name = "HDD3HButton";
			HDD3HButton.UseVisualStyleBackColor = true;
			HDD3HButton.Click += HomePageButton_Click;
			HDD3HButton.MouseDown += HomePageMouseDown;
			HDD3HButton.MouseEnter += HomePageMouseEnter;
			HDD3HButton.MouseLeave += HomePageMouseLeave;
			HDD3HButton.MouseUp += HomePageMouseUp;
			// 
			// CPURPMLabel
			// 
			resources.ApplyResources(CPURPMLabel, "CPURPMLabel");
			CPURPMLabel.BackColor = Color.FromArgb(52, 52, 52);
			CPURPMLabel.ForeColor = SystemColors.AppWorkspace;
			CPURPMLabel.Name = "CPURPMLabel";
			// 
			// GPURPMLabel
			// 
			resources.ApplyResources(GPURPMLabel, "GPURPMLabel");
			GPURPMLabel.BackColor = Color.FromArgb(52, 52, 52);
			GPURPMLabel.ForeColor = SystemColors.AppWorkspace;
			GPURPMLabel.Name = "GPURPMLabel";
			// 
			// HDD4HButton
			// 
			resources.ApplyResources(HDD4HButton, "HDD4HButton");
			HDD4HButton.Cursor = Cursors.Hand;
			HDD4HButton.FlatAppearance.BorderSize = 0;
			HDD4HButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			HDD4HButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			HDD4HButton.ForeColor = Color.White;
			HDD4HButton.Name = "HDD4HButton";
			HDD4HButton.UseVisualStyleBackColor = true;
			HDD4HButton.Click += HomePageButton_Click;
			HDD4HButton.MouseDown += HomePageMouseDown;
			HDD4HButton.MouseEnter += HomePageMouseEnter;
			HDD4HButton.MouseLeave += HomePageMouseLeave;
			HDD4HButton.MouseUp += HomePageMouseUp;
			// 
			// HDD5HButton
			// 
			resources.ApplyResources(HDD5HButton, "HDD5HButton");
			HDD5HButton.Cursor = Cursors.Hand;
			HDD5HButton.FlatAppearance.BorderSize = 0;
			HDD5HButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			HDD5HButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			HDD5HButton.ForeColor = Color.White;
			HDD5HButton.Name = "HDD5HButton";
			HDD5HButton.UseVisualStyleBackColor = true;
			HDD5HButton.Click += HomePageButton_Click;
			HDD5HButton.MouseDown += HomePageMouseDown;
			HDD5HButton.MouseEnter += HomePageMouseEnter;
			HDD5HButton.MouseLeave += HomePageMouseLeave;
			HDD5HButton.MouseUp += HomePageMouseUp;
			// 
			// DevicePanel
			// 
			DevicePanel.BackColor = Color.FromArgb(70, 70, 70);
			DevicePanel.BackgroundImage = Resources.HomeButtonBackGround_199x739;
			DevicePanel.Controls.Add(CPUHButton);
			DevicePanel.Controls.Add(GPUHButton);
			DevicePanel.Controls.Add(HDD1HButton);
			DevicePanel.Controls.Add(HDD5HButton);
			DevicePanel.Controls.Add(HDD2HButton);
			DevicePanel.Controls.Add(HDD3HButton);
			DevicePanel.Controls.Add(HDD4HButton);
			resources.ApplyResources(DevicePanel, "DevicePanel");
			DevicePanel.Name = "DevicePanel";
			// 
			// HomeTabControl
			// 
			resources.ApplyResources(HomeTabControl, "HomeTabControl");
			HomeTabControl.Name = "HomeTabControl";
			HomeTabControl.SelectedIndex = 0;
			HomeTabControl.TabStop = false;
			// 
			// TempCRadioButton
			// 
			resources.ApplyResources(TempCRadioButton, "TempCRadioButton");
			TempCRadioButton.BackColor = Color.FromArgb(52, 52, 52);
			TempCRadioButton.Checked = true;
			TempCRadioButton.ForeColor = Color.White;
			TempCRadioButton.Name = "TempCRadioButton";
			TempCRadioButton.TabStop = true;
			TempCRadioButton.UseVisualStyleBackColor = false;
			TempCRadioButton.CheckedChanged += TempRadioButton_CheckedChanged;
			// 
			// TempFRadioButton
			// 
			resources.ApplyResources(TempFRadioButton, "TempFRadioButton");
			TempFRadioButton.BackColor = Color.FromArgb(52, 52, 52);
			TempFRadioButton.ForeColor = Color.White;
			TempFRadioButton.Name = "TempFRadioButton";
			TempFRadioButton.UseVisualStyleBackColor = false;
			// 
			// HomePage
			// 
			AutoScaleMode = AutoScaleMode.Inherit;
			BackColor = Color.FromArgb(43, 43, 43);
			Controls.Add(DevicePanel);
			Controls.Add(TempCRadioButton);
			Controls.Add(TempFRadioButton);
			Controls.Add(GPURPMLabel);
			Controls.Add(CPURPMLabel);
			Controls.Add(HomePageRpmPictureBox);
			Controls.Add(HomeTabControl);
			DoubleBuffered = true;
			resources.ApplyResources(this, "$this");
			Name = "HomePage";
			Load += HomePage_Load;
			((ISupportInitialize)HomePageRpmPictureBox).EndInit();
			DevicePanel.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
