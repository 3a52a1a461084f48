/*
 * Keeps the LCD in step with this page. Choices saved in Properties.Settings are restored on Load,
 * and each change to a radio, the track bar or a colour box goes straight into the shared
 * LcdImage. The information radios set AppInstance.KYC. RefreshLcdText turns that choice and the
 * current LibreModel readings into title, value and unit text, and once the page has loaded it
 * runs again on every LibreModel change. Uploads go into the imgs or gif folder under the startup
 * path, and the list box holds paths relative to that folder, which Apply and DEL join back to it.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using SYLENIA.Helpers.Libre;

namespace SYLENIA.Forms
{
	/// <summary>
	/// Screen setup: what the LCD shows, its rotation, brightness and text colour, and the library
	/// of uploaded pictures and GIFs used as its background.
	/// </summary>
	public class ScreenSetup : UserControl, BaseUserControlInterface
	{
		/// <summary>
		/// Radio texts, in the order of LCDKYCEnum.
		/// </summary>
		private static readonly string[] InformationTexts =
		{
			"None", "CPU Temp(°C)", "CPU Temp(°F)", "CPU Load", "CPU Power", "CPU Clock", "CPU Vlotage",
			"GPU Temp(°C)", "GPU Temp(°F)", "GPU Load", "GPU Power", "GPU Clock",
			"DRIVE Temp(°C)", "DRIVE Temp(°F)", "DRIVE Load"
		};

		/// <summary>
		/// The program's one frame composer for the panel, created on load.
		/// </summary>
		internal LcdImage LcdImage;

		private IContainer? components = null;
		private Panel InformationPanel;
		private Label Label_Information;
		private Panel RotationPanel;
		private Label Label_Rotation;
		/// <summary>
		/// The four rotation radios carry their angle as a boxed int in Tag and share one handler.
		/// </summary>
		private RadioButton radioButton0;
		private RadioButton radioButton90;
		private RadioButton radioButton180;
		private RadioButton radioButton270;
		private Label Lcd_Bright_Label;
		private TrackBar BrightTrackBar;
		private Panel TextColorPanel;
		private Label Label_TextColor;
		private Label Label_R;
		private Label Label_G;
		private Label Label_B;
		private NumericUpDown RNumericUpDown;
		private NumericUpDown GNumericUpDown;
		private NumericUpDown BNumericUpDown;
		private Panel LibraryButtonPanel;
		private Button button_Image;
		private Button button_Gif;
		private Button button_Apply;
		private Button button_DEL;
		private Button ResetDef_Btn;
		private Panel LibraryPanel;
		private Label Label_Library;
		private ListBox LibraryListBox;

		public ScreenSetup()
		{
			InitializeComponent();
			Dock = DockStyle.Fill;
			DoubleBuffered = true;
		}

		private void ScreenSetup_Load(object sender, EventArgs e)
		{
			// LcdImage is created here, not in the constructor, so every handler below that uses
			// it needs Load to have run. The radio assignments further down fire their handlers
			// only after this line.
			LcdImage = new LcdImage(new Font("Microsoft Sans Serif", 20F), new Font("Microsoft Sans Serif", 48F, FontStyle.Bold),
				new Font("Microsoft Sans Serif", 20F), Color.White, Color.White, Color.White);
			// Sends the saved direction and the default background at once.
			LcdImage.LcdDirection = Properties.Settings.Default.Direction;

			// Info_RB is read before the rotation radios save the settings: Mono saves a default
			// that was never read as empty.
			if (InformationPanel.Controls[Properties.Settings.Default.Info_RB] is RadioButton saved)
			{
				// Checking the radio fires InformationRadioButton_CheckedChanged, which saves the
				// name again, sets KYC and draws the text. A saved name that matches no radio
				// gives null here, so no information radio is checked and KYC is not changed.
				saved.Checked = true;
			}
			foreach (RadioButton r in new[] { radioButton0, radioButton90, radioButton180, radioButton270 })
			{
				// A saved Direction other than 0, 90, 180 or 270 leaves all four radios unchecked.
				// Only the radio that becomes checked runs the save-and-send path; the ones it
				// unchecks return early.
				r.Checked = (int)r.Tag == Properties.Settings.Default.Direction;
			}
			RefreshLibrary();

			// There is no Invoke here because RefreshLcdText touches only LcdImage, not this
			// page's controls. Dispose removes the handler.
			AppInstance.Instance.LibreModel.PropertyChanged += LibreModel_PropertyChanged;
		}

		private void LibreModel_PropertyChanged(object? sender, PropertyChangedEventArgs? e)
		{
			RefreshLcdText();
		}

		private void InformationRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton r = (RadioButton)sender;
			// Each check change fires twice, once for the radio losing its check and once for the
			// one gaining it; only the newly checked radio acts.
			if (!r.Checked)
			{
				return;
			}
			Properties.Settings.Default.Info_RB = r.Name;
			Properties.Settings.Default.Save();
			// Tag holds the enum member set in InitializeComponent, so this cast gets it back.
			AppInstance.Instance.KYC = (LCDKYCEnum)r.Tag;
			RefreshLcdText();
		}

		/// <summary>
		/// Puts the reading that KYC names into the LCD's title, value and unit lines; None leaves
		/// them empty. Drive readings come from the first drive.
		/// </summary>
		private void RefreshLcdText()
		{
			LibreModel lm = AppInstance.Instance.LibreModel;
			// This is null when there are no drives; the drive cases then show "-" with the unit
			// still set.
			LibreModel.HardStorage? drive = lm.ListHardStorage.FirstOrDefault();
			AppInstance app = AppInstance.Instance;
			string title = "", value = "", unit = "";
			// None, and any member not listed, match no case and leave all three strings empty.
			// For example, CPUTempF gives the title "CPU Temp", TempC2TempF of CpuTempValue with
			// no decimals, and FahrenheitUnit.
			switch (app.KYC)
			{
				case LCDKYCEnum.CPUTempC: title = "CPU Temp"; value = $"{lm.CpuTempValue:F0}"; unit = app.CelsiusUnit; break;
				case LCDKYCEnum.CPUTempF: title = "CPU Temp"; value = $"{app.TempC2TempF(lm.CpuTempValue):F0}"; unit = app.FahrenheitUnit; break;
				case LCDKYCEnum.CPULoad: title = "CPU Load"; value = $"{lm.CpuLoadValue:F0}"; unit = "%"; break;
				case LCDKYCEnum.CPUPower: title = "CPU Power"; value = $"{lm.CpuPowerValue:F1}"; unit = "W"; break;
				case LCDKYCEnum.CPUClock: title = "CPU Clock"; value = $"{lm.CpuClockValue:F0}"; unit = "MHz"; break;
				// This shows two decimals, where the home page's voltage row shows three.
				case LCDKYCEnum.CPUVlotage: title = "CPU Voltage"; value = $"{lm.CpuVoltageValue:F2}"; unit = "V"; break;
				case LCDKYCEnum.GPUTempC: title = "GPU Temp"; value = $"{lm.GpuTempValue:F0}"; unit = app.CelsiusUnit; break;
				case LCDKYCEnum.GPUTempF: title = "GPU Temp"; value = $"{app.TempC2TempF(lm.GpuTempValue):F0}"; unit = app.FahrenheitUnit; break;
				case LCDKYCEnum.GPULoad: title = "GPU Load"; value = $"{lm.GpuLoadValue:F0}"; unit = "%"; break;
				case LCDKYCEnum.GPUPower: title = "GPU Power"; value = $"{lm.GpuPowerValue:F1}"; unit = "W"; break;
				case LCDKYCEnum.GPUClock: title = "GPU Clock"; value = $"{lm.GpuClockValue:F0}"; unit = "MHz"; break;
				case LCDKYCEnum.DRIVETempC: title = "DRIVE Temp"; value = drive != null ? $"{drive.TempC:F0}" : "-"; unit = app.CelsiusUnit; break;
				case LCDKYCEnum.DRIVETempF: title = "DRIVE Temp"; value = drive != null ? $"{app.TempC2TempF(drive.TempC):F0}" : "-"; unit = app.FahrenheitUnit; break;
				case LCDKYCEnum.DRIVELoad: title = "DRIVE Load"; value = drive != null ? $"{drive.Load:F0}" : "-"; unit = "%"; break;
			}
			LcdImage.Title = title;
			LcdImage.Value = value;
			LcdImage.Unit = unit;
		}

		private void RotationRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton r = (RadioButton)sender;
			if (!r.Checked)
			{
				return;
			}
			// Saved first: LcdImage sends the saved Direction.
			Properties.Settings.Default.Direction = (int)r.Tag;
			Properties.Settings.Default.Save();
			LcdImage.LcdDirection = (int)r.Tag;
		}

		private void BrightTrackBar_ValueChanged(object sender, EventArgs e)
		{
			// The track bar runs from 0 to 8, and its value is passed on unscaled.
			LcdImage.LcdBright = BrightTrackBar.Value;
		}

		private void TextColor_ValueChanged(object sender, EventArgs e)
		{
			// Each box is limited to 0 to 255, so every channel is valid for FromArgb. All three
			// lines get the same colour, and changing one box sends all three again.
			Color color = Color.FromArgb((int)RNumericUpDown.Value, (int)GNumericUpDown.Value, (int)BNumericUpDown.Value);
			LcdImage.TitleColor = color;
			LcdImage.ValueColor = color;
			LcdImage.UnitColor = color;
		}

		/// <summary>
		/// Stores the picked file, resized to 240x240, in the imgs or gif folder.
		/// </summary>
		private void UploadButton_Click(object sender, EventArgs e)
		{
			// Both upload buttons share this handler; the sender decides the file filter and the
			// target folder.
			bool gif = sender == button_Gif;
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = gif ? "GIF|*.gif" : "Image|*.png;*.jpg;*.jpeg;*.bmp";
				if (dialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				// The picked file keeps its name, so uploading a file with the same name as a
				// stored one targets the same path.
				string outPath = Path.Combine(Application.StartupPath, gif ? "gif" : "imgs", Path.GetFileName(dialog.FileName));
				PictureAnalysis.ResizeImage(outPath, dialog.FileName, 240, 240);
			}
			// This runs after the dialog is disposed; a cancelled dialog returns before reaching
			// it.
			RefreshLibrary();
		}

		private void RefreshLibrary()
		{
			LibraryListBox.Items.Clear();
			foreach (string folder in new[] { "imgs", "gif" })
			{
				string dir = Path.Combine(Application.StartupPath, folder);
				if (Directory.Exists(dir))
				{
					// Each entry is the folder name joined to the file name, for example imgs and
					// a.png. Apply and DEL rebuild the full path from StartupPath, and a missing
					// folder adds nothing.
					LibraryListBox.Items.AddRange(Directory.GetFiles(dir).Select(f => Path.Combine(folder, Path.GetFileName(f))).ToArray());
				}
			}
		}

		private void button_Apply_Click(object sender, EventArgs e)
		{
			// With nothing selected, SelectedItem is null, the pattern fails and nothing happens.
			if (LibraryListBox.SelectedItem is string file)
			{
				LcdImage.BackGroundImage = PictureAnalysis.LoadImageFile(Path.Combine(Application.StartupPath, file));
			}
		}

		private void button_DEL_Click(object sender, EventArgs e)
		{
			if (LibraryListBox.SelectedItem is string file)
			{
				File.Delete(Path.Combine(Application.StartupPath, file));
				RefreshLibrary();
			}
		}

		private void ResetDef_Btn_Click(object sender, EventArgs e)
		{
			// Only the background goes back to the bundled logo; text colour, rotation and
			// brightness keep their current values.
			LcdImage.BackGroundImage = Properties.Resources.Logo_240x240;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// LibreModel belongs to the shared AppInstance, so without this line its event
				// would keep a reference to the disposed page.
				AppInstance.Instance.LibreModel.PropertyChanged -= LibreModel_PropertyChanged;
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		private static Label NewLabel(string name, string text, int x, int y, int width)
		{
			return new Label { BackColor = Color.Transparent, ForeColor = Color.White, Location = new Point(x, y), Name = name, Size = new Size(width, 24), Text = text };
		}

		private static Button NewButton(string name, string text, int x, EventHandler click)
		{
			// All buttons share the same y. Steps of 142 in x leave 12-pixel gaps between the
			// 130-wide buttons.
			Button button = new Button { Cursor = Cursors.Hand, ForeColor = Color.White, Location = new Point(x, 22), Name = name, Size = new Size(130, 40), Text = text };
			button.Click += click;
			return button;
		}

		private static NumericUpDown NewColorBox(string name, int y, EventHandler valueChanged)
		{
			// The starting value of 255 matches the white passed to LcdImage on Load. It is set
			// before ValueChanged is attached, so no event fires during construction.
			NumericUpDown box = new NumericUpDown { Location = new Point(60, y), Maximum = 255, Name = name, Size = new Size(120, 24), Value = 255 };
			box.ValueChanged += valueChanged;
			return box;
		}

		/// <summary>
		/// The information radios are laid out three to a row by their enum value. GPULoad, which
		/// is 9, lands at x 20 + 0*165 = 20 and y 55 + 3*60 = 235 and is named radioButton_GPULoad,
		/// the form that Info_RB stores. Their texts come from InformationTexts at the same index,
		/// so the enum and the array must keep the same order.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// RotationPanel (left, 244x244)
			// 
			RotationPanel = new Panel { BackgroundImage = Properties.Resources.ScreenFront_244x244, Location = new Point(0, 0), Name = "RotationPanel", Size = new Size(244, 244) };
			Label_Rotation = NewLabel("Label_Rotation", " Rotation", 20, 15, 200);
			radioButton0 = new RadioButton { Location = new Point(20, 50), Name = "radioButton0", Size = new Size(90, 24), Tag = 0, Text = "0" };
			radioButton90 = new RadioButton { Location = new Point(120, 50), Name = "radioButton90", Size = new Size(90, 24), Tag = 90, Text = "90" };
			radioButton180 = new RadioButton { Location = new Point(20, 85), Name = "radioButton180", Size = new Size(90, 24), Tag = 180, Text = "180" };
			radioButton270 = new RadioButton { Location = new Point(120, 85), Name = "radioButton270", Size = new Size(90, 24), Tag = 270, Text = "270" };
			Lcd_Bright_Label = NewLabel("Lcd_Bright_Label", "Screen brightness", 20, 130, 200);
			BrightTrackBar = new TrackBar { Location = new Point(20, 165), Maximum = 8, Name = "BrightTrackBar", Size = new Size(200, 45), Value = 4 };
			BrightTrackBar.ValueChanged += BrightTrackBar_ValueChanged;
			foreach (RadioButton r in new[] { radioButton0, radioButton90, radioButton180, radioButton270 })
			{
				r.ForeColor = Color.White;
				r.CheckedChanged += RotationRadioButton_CheckedChanged;
			}
			RotationPanel.Controls.AddRange(new Control[] { Label_Rotation, radioButton0, radioButton90, radioButton180, radioButton270, Lcd_Bright_Label, BrightTrackBar });
			// 
			// TextColorPanel (left, 244x389)
			// 
			TextColorPanel = new Panel { BackgroundImage = Properties.Resources.ScreenButtonBackImage_244x389, Location = new Point(0, 244), Name = "TextColorPanel", Size = new Size(244, 389) };
			Label_TextColor = NewLabel("Label_TextColor", "Text Color", 20, 15, 200);
			Label_R = NewLabel("Label_R", "R", 20, 55, 30);
			Label_G = NewLabel("Label_G", "G", 20, 95, 30);
			Label_B = NewLabel("Label_B", "B", 20, 135, 30);
			RNumericUpDown = NewColorBox("RNumericUpDown", 55, TextColor_ValueChanged);
			GNumericUpDown = NewColorBox("GNumericUpDown", 95, TextColor_ValueChanged);
			BNumericUpDown = NewColorBox("BNumericUpDown", 135, TextColor_ValueChanged);
			TextColorPanel.Controls.AddRange(new Control[] { Label_TextColor, Label_R, Label_G, Label_B, RNumericUpDown, GNumericUpDown, BNumericUpDown });
			// 
			// InformationPanel (right, 514x391): one radio button per LCDKYCEnum member
			// 
			InformationPanel = new Panel { BackgroundImage = Properties.Resources.ScreenInfoBackImage_514x391, Location = new Point(244, 0), Name = "InformationPanel", Size = new Size(514, 391) };
			Label_Information = NewLabel("Label_Information", "System information", 20, 15, 300);
			InformationPanel.Controls.Add(Label_Information);
			foreach (LCDKYCEnum kyc in Enum.GetValues(typeof(LCDKYCEnum)))
			{
				int i = (int)kyc;
				RadioButton r = new RadioButton { ForeColor = Color.White, Location = new Point(20 + i % 3 * 165, 55 + i / 3 * 60), Name = "radioButton_" + kyc, Size = new Size(160, 24), Tag = kyc, Text = InformationTexts[i] };
				r.CheckedChanged += InformationRadioButton_CheckedChanged;
				InformationPanel.Controls.Add(r);
			}
			// 
			// LibraryButtonPanel (right, 727x82)
			// 
			LibraryButtonPanel = new Panel { BackgroundImage = Properties.Resources.ScreenImageSelBackImage_727x82, Location = new Point(244, 391), Name = "LibraryButtonPanel", Size = new Size(727, 82) };
			button_Image = NewButton("button_Image", "Image Upload", 10, UploadButton_Click);
			button_Gif = NewButton("button_Gif", "Gif Upload", 152, UploadButton_Click);
			button_Apply = NewButton("button_Apply", "Apply Changes", 294, button_Apply_Click);
			button_DEL = NewButton("button_DEL", "DEL selected", 436, button_DEL_Click);
			ResetDef_Btn = NewButton("ResetDef_Btn", "Return to default", 578, ResetDef_Btn_Click);
			LibraryButtonPanel.Controls.AddRange(new Control[] { button_Image, button_Gif, button_Apply, button_DEL, ResetDef_Btn });
			// 
			// LibraryPanel (right, 727x307)
			// 
			LibraryPanel = new Panel { BackgroundImage = Properties.Resources.ScreenImageListBackImage_727x307, Location = new Point(244, 473), Name = "LibraryPanel", Size = new Size(727, 307) };
			Label_Library = NewLabel("Label_Library", "GIF Library", 20, 10, 300);
			LibraryListBox = new ListBox { Location = new Point(20, 40), Name = "LibraryListBox", Size = new Size(687, 250) };
			LibraryPanel.Controls.AddRange(new Control[] { Label_Library, LibraryListBox });
			// 
			// ScreenSetup
			// 
			AutoScaleMode = AutoScaleMode.Inherit;
			BackColor = Color.FromArgb(43, 43, 43);
			Controls.AddRange(new Control[] { RotationPanel, TextColorPanel, InformationPanel, LibraryButtonPanel, LibraryPanel });
			Name = "ScreenSetup";
			Size = new Size(971, 780);
			Load += ScreenSetup_Load;
		}
	}
}
