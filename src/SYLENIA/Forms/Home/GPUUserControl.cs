using SYLENIA.Helpers.Libre;

namespace SYLENIA.Forms.Home
{
	public delegate void GPUUserControlDelegate(string text);

	/// <summary>
	/// The GPU's name, temperature, load, power and clock; hands the GPU fan to the home page
	/// through callback.
	/// </summary>
	public class GPUUserControl : HomeInfoUserControl
	{
		public GPUUserControlDelegate? callback;

		public GPUUserControl() : base("Temperature", "Load", "Power", "Clock")
		{
			Name = "GPUUserControl";
		}

		protected override void RefreshValues(LibreModel lm)
		{
			NameLabel.Text = lm.GpuName;
			ValueLabels[0].Text = Temperature(lm.GpuTempValue);
			ValueLabels[1].Text = $"{lm.GpuLoadValue:F0}%";
			ValueLabels[2].Text = $"{lm.GpuPowerValue:F1}W";
			ValueLabels[3].Text = $"{lm.GpuClockValue:F0}MHz";
			callback?.Invoke(lm.GpuFan);
		}
	}
}
