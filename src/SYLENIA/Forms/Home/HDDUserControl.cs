using SYLENIA.Helpers.Libre;

namespace SYLENIA.Forms.Home
{
	public delegate void HDDUserControlDelegate(string text);

	/// <summary>
	/// The name, temperature and load of the drive whose number ends the text of the tab page it
	/// sits on ("DRIVE 1" to "DRIVE 5"); "-" while that drive is absent.
	/// </summary>
	public class HDDUserControl : HomeInfoUserControl
	{
		public HDDUserControlDelegate? callback;

		public HDDUserControl() : base("Temperature", "Load")
		{
			Name = "HDDUserControl";
		}

		protected override void RefreshValues(LibreModel lm)
		{
			string tabText = Parent?.Text ?? "";
			int index = tabText.Length > 0 && char.IsDigit(tabText[tabText.Length - 1]) ? tabText[tabText.Length - 1] - '1' : -1;
			LibreModel.HardStorage? drive = index >= 0 && index < lm.ListHardStorage.Count ? lm.ListHardStorage[index] : null;
			NameLabel.Text = drive?.Name ?? "-";
			ValueLabels[0].Text = drive != null ? Temperature(drive.TempC) : "-";
			ValueLabels[1].Text = drive != null ? $"{drive.Load:F0}%" : "-";
		}
	}
}
