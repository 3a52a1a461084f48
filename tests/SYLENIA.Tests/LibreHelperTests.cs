/*
 * Feeds the hardware monitor a text file of sensor readings, named through the SENSORS_FILE
 * variable, and checks what LibreHelper writes into the shared LibreModel. Each line gives
 * hardware type, hardware name, sensor type, sensor name and value. Monitoring is started, awaited
 * until a test-specific condition holds, then stopped with Dispose before the assertions.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using SYLENIA.Helpers.Libre;
using Xunit;

namespace SYLENIA.Tests
{
    public class LibreHelperTests
    {
        /// <summary>
        /// Reset and clearing the drives remove earlier tests' values from the process-wide model
        /// before monitoring starts. Without this, the ready condition could already hold from a
        /// previous run.
        /// </summary>
        private static LibreModel Monitor(string readings, Func<LibreModel, bool> ready)
        {
            string file = Path.Combine(TestSupport.NewFolder(), "sensors.txt");
            File.WriteAllText(file, readings);
            Environment.SetEnvironmentVariable("SENSORS_FILE", file);
            LibreModel model = AppInstance.Instance.LibreModel;
            model.Reset();
            model.ListHardStorage.Clear();
            LibreHelper.InitializeHardwareMonitor();
            LibreHelper.Monitoring();
            TestSupport.WaitFor(() => ready(model), "the readings");
            return model;
        }

        [Fact]
        public void ReadingsFollowTheModelsRules()
        {
            LibreModel model = Monitor(
                "GpuIntel, Intel UHD, Temperature, GPU Core, 40\n" +
                "Cpu, Test CPU, Temperature, CPU Package, 50\n" +
                "Cpu, Test CPU, Temperature, CPU Core #1, 70\n" +
                "GpuNvidia, Test RTX, Temperature, GPU Core, 61\n" +
                "GpuNvidia, Test RTX, Fan, GPU Fan 1, 1450\n" +
                "Storage, Drive A, Temperature, Temperature, 41\n" +
                "Storage, Drive B, Load, Used Space, 48\n" +
                "Motherboard, Test Board\n" +
                "SuperIO, Test Chip, Fan, Fan #1, 980\n" +
                "SuperIO, Test Chip, Fan, Fan #2, 1320\n" +
                "SuperIO, Test Chip, Fan, Pump, 2400\n",
                m => m.BoardFan != "-");
            // A second tick refreshes the drives in place.
            Thread.Sleep(1200);
            LibreHelper.Dispose();

            // The CPU Package reading of 50 wins over the hotter core at 70. The GPU reported is
            // the Nvidia one, not the Intel one listed first.
            Assert.Equal(50, model.CpuTempValue);
            Assert.Equal("Test RTX", model.GpuName);
            Assert.Equal(61, model.GpuTempValue);
            Assert.Equal("1450", model.GpuFan);
            // Exactly two names after the extra pass show that the refresh updated the entries
            // rather than appending duplicates.
            Assert.Equal(new[] { "Drive A", "Drive B" }, model.ListHardStorage.Select(d => d.Name));
            Assert.Equal(41, model.ListHardStorage[0].TempC);
            Assert.Equal(48, model.ListHardStorage[1].Load);
            // The board fan is Fan #2's 1320, not Fan #1's 980 or the pump's 2400.
            Assert.Equal("1320", model.BoardFan);
        }

        [Fact]
        public void CpuWithoutPackageSensorShowsItsHottestSensorAndCoreClockAndVoltageMeans()
        {
            // Core #3 has no value, so it must be skipped without stopping the other readings.
            LibreModel model = Monitor(
                "Cpu, Other CPU, Temperature, CPU Core #1, 61\n" +
                "Cpu, Other CPU, Temperature, CPU Core #2, 70\n" +
                "Cpu, Other CPU, Temperature, CPU Core #3,\n" +
                "Cpu, Other CPU, Clock, Bus Speed, 100\n" +
                "Cpu, Other CPU, Clock, CPU Core #1, 4000\n" +
                "Cpu, Other CPU, Clock, CPU Core #2, 4200\n" +
                "Cpu, Other CPU, Voltage, CPU Core, 1.25\n",
                m => m.CpuName == "Other CPU");
            LibreHelper.Dispose();

            // With no package sensor, the hottest core, 70, is used.
            Assert.Equal(70, model.CpuTempValue);
            // Only the core clocks are averaged: (4000+4200)/2 = 4100, so the Bus Speed of 100 is
            // left out.
            Assert.Equal(4100, model.CpuClockValue);
            // A single voltage sensor's mean is its own 1.25.
            Assert.Equal(1.25f, model.CpuVoltageValue);
        }
    }
}
