using SYLENIA.Helpers.Libre;

namespace SYLENIA.Forms.Home
{
	public delegate void CPUUserControlDelegate(string text);

	/// <summary>
	/// The CPU's name, temperature, load, power, clock and voltage; hands the board fan to the
	/// home page through callback.
	/// </summary>
	public class CPUUserControl : HomeInfoUserControl
	{
		public CPUUserControlDelegate? callback;

		public CPUUserControl() : base("Temperature", "Load", "Power", "Clock", "Voltage")
		{
			Name = "CPUUserControl";
		}

		protected override void RefreshValues(LibreModel lm)
		{
			NameLabel.Text = lm.CpuName;
			ValueLabels[0].Text = Temperature(lm.CpuTempValue);
			ValueLabels[1].Text = $"{lm.CpuLoadValue:F0}%";
			ValueLabels[2].Text = $"{lm.CpuPowerValue:F1}W";
			ValueLabels[3].Text = $"{lm.CpuClockValue:F0}MHz";
			ValueLabels[4].Text = $"{lm.CpuVoltageValue:F3}V";
			callback?.Invoke(lm.BoardFan);
		}
	}
}
