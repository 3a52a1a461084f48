using System.ComponentModel;
using SYLENIA.Helpers.Libre;

namespace SYLENIA.Forms.Home
{
	/// <summary>
	/// Shared body of the home page's device pages: a name line and one caption and value row per
	/// reading on the info background, refreshed from the LibreModel on every change.
	/// </summary>
	public abstract class HomeInfoUserControl : UserControl, BaseUserControlInterface
	{
		private IContainer? components = null;
		protected Label NameLabel;
		protected Label[] ValueLabels;

		protected HomeInfoUserControl(params string[] captions)
		{
			InitializeComponent(captions);
			Dock = DockStyle.Fill;
			DoubleBuffered = true;
			// Listens from the start, not from Load, so the callbacks feed the home page's fan
			// labels while this page is still hidden.
			AppInstance.Instance.LibreModel.PropertyChanged += LibreModel_PropertyChanged;
		}

		private void HomeInfoUserControl_Load(object sender, EventArgs e)
		{
			RefreshValues(AppInstance.Instance.LibreModel);
		}

		private void LibreModel_PropertyChanged(object? sender, PropertyChangedEventArgs? e)
		{
			// Change notifications arrive on the monitoring timer's thread.
			if (InvokeRequired)
			{
				Invoke(new Action(() => { RefreshValues(AppInstance.Instance.LibreModel); }));
				return;
			}

			RefreshValues(AppInstance.Instance.LibreModel);
		}

		protected abstract void RefreshValues(LibreModel lm);

		/// <summary>
		/// A Celsius reading in the unit the home page's radio buttons saved.
		/// </summary>
		protected static string Temperature(float tempC)
		{
			AppInstance app = AppInstance.Instance;
			if (Properties.Settings.Default.SelectiveUnit)
			{
				return $"{tempC:F0}{app.CelsiusUnit}";
			}
			return $"{app.TempC2TempF(tempC):F0}{app.FahrenheitUnit}";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				AppInstance.Instance.LibreModel.PropertyChanged -= LibreModel_PropertyChanged;
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent(string[] captions)
		{
			NameLabel = new Label();
			ValueLabels = new Label[captions.Length];
			SuspendLayout();
			// 
			// NameLabel
			// 
			NameLabel.BackColor = Color.Transparent;
			NameLabel.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold);
			NameLabel.ForeColor = Color.White;
			NameLabel.Location = new Point(40, 30);
			NameLabel.Name = "NameLabel";
			NameLabel.Size = new Size(690, 40);
			NameLabel.Text = "-";
			Controls.Add(NameLabel);
			for (int i = 0; i < captions.Length; i++)
			{
				Controls.Add(new Label
				{
					BackColor = Color.Transparent,
					Font = new Font("Microsoft Sans Serif", 14F),
					ForeColor = SystemColors.AppWorkspace,
					Location = new Point(40, 100 + i * 80),
					Name = captions[i] + "Label",
					Size = new Size(320, 40),
					Text = captions[i]
				});
				ValueLabels[i] = new Label
				{
					BackColor = Color.Transparent,
					Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold),
					ForeColor = Color.White,
					Location = new Point(380, 100 + i * 80),
					Name = captions[i] + "ValueLabel",
					Size = new Size(350, 40),
					Text = "-"
				};
				Controls.Add(ValueLabels[i]);
			}
			// 
			// HomeInfoUserControl
			// 
			AutoScaleMode = AutoScaleMode.Inherit;
			BackColor = Color.FromArgb(43, 43, 43);
			BackgroundImage = Properties.Resources.HomeInfoBackGround_773x572;
			DoubleBuffered = true;
			Size = new Size(773, 572);
			Load += HomeInfoUserControl_Load;
			ResumeLayout(false);
		}
	}
}
