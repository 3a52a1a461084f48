/*
 * Polls LibreHardwareMonitor once a second and copies CPU, GPU, storage, memory and motherboard
 * readings into the shared LibreModel. InitializeHardwareMonitor must run before Monitoring; until
 * then the timer callback finds no computer and writes nothing. On each tick, TimerCallBack first
 * has an UpdateVisitor refresh every hardware node and its sub-hardware. It then dispatches each
 * top-level hardware entry by type to a Handle method that folds its sensors into model
 * properties. Dispose closes the computer and stops the timer, and the failure path of
 * InitializeHardwareMonitor also calls it.
 */
using System;
using LibreHardwareMonitor.Hardware;

namespace SYLENIA.Helpers.Libre
{
    /// <summary>
    /// Visitor that only refreshes readings: it updates each hardware node and recurses into
    /// sub-hardware, while sensors and parameters are left alone.
    /// </summary>
    internal class UpdateVisitor : IVisitor
    {
        public void VisitComputer(IComputer computer)
        {
            // Traverse hands every top-level hardware item back to VisitHardware, which is how a
            // single Accept call on the computer reaches the whole tree.
            computer?.Traverse(this);
        }

        public void VisitHardware(IHardware hardware)
        {
            // The parent is updated before its children, so by the end of one Accept pass every
            // node at every depth has had Update called once.
            hardware.Update();
            foreach (IHardware subHardware in hardware.SubHardware)
            {
                subHardware?.Accept(this);
            }

        }

        /// <summary>
        /// Sensor values are read by the Handle methods after the update pass, so nothing is needed
        /// per sensor here.
        /// </summary>
        public void VisitSensor(ISensor sensor) { }

        public void VisitParameter(IParameter parameter) { }
    }

    public class LibreHelper
    {
        /// <summary>
        /// Shared by initialization, the timer callback and Dispose; it is null until
        /// InitializeHardwareMonitor succeeds at least as far as construction.
        /// </summary>
        private static Computer _computer;

        /// <summary>
        /// Set by Monitoring; Dispose stops it.
        /// </summary>
        private static System.Threading.Timer TimerHardWare;

        private static UpdateVisitor updateVisitor;
        /// <summary>
        /// Builds and opens a fresh Computer with every listed hardware group enabled, so the tick
        /// can find CPUs, GPUs, storage, memory and boards.
        /// </summary>
        public static void InitializeHardwareMonitor()
        {
            try
            {
                // 初始化硬件监控访问器
                if (updateVisitor == null)
                {
                    updateVisitor = new UpdateVisitor();
                }

                // 初始化硬件监控对象
                _computer?.Close();

                // The Close just above releases any earlier instance first, so a repeated call
                // replaces the monitor instead of leaving two open.
                _computer = new Computer
                {
                    IsCpuEnabled = true,
                    IsGpuEnabled = true,
                    IsMemoryEnabled = true,
                    IsMotherboardEnabled = true,
                    IsControllerEnabled = true,
                    IsNetworkEnabled = true,
                    IsStorageEnabled = true,
                };
                // 打开硬件监控
                _computer.Open();


            }
            catch (Exception ex)
            {
                // On failure the computer and any running timer are shut down, the model is reset
                // through its own Reset, and the message is shown in a message box.
                Dispose();
                var libreModel = AppInstance.Instance.LibreModel;
                libreModel?.Reset();
                System.Windows.Forms.MessageBox.Show("打开硬件失败: " + ex.Message);
            }
        }

        public static void Monitoring()
        {
            // A due time of 0 fires the first tick at once, then every 1000 ms; ticks run on
            // thread-pool threads, so the model is written off the UI thread.
            TimerHardWare = new System.Threading.Timer(TimerCallBack, null, 0, 1000);
        }

        public static void Dispose()
        {
            // Both calls use null-conditional access, so Dispose can run before initialization or
            // after a failed one.
            _computer?.Close();
            TimerHardWare?.Dispose();
        }

        private static void TimerCallBack(object state)
        {
            // Refreshes all readings before any sensor is read, so the switch below sees this
            // tick's values rather than the previous tick's.
            _computer?.Accept(new UpdateVisitor());

            var libreModel = AppInstance.Instance.LibreModel;
            // Without a model there is nowhere to write, so the tick ends after the refresh.
            if (libreModel == null)
            {
                return;
            }
            // If _computer is null the left side is null, and null > 0 is false, so the loop is
            // skipped.
            if (_computer?.Hardware.Count > 0)
            {
                foreach (var hardware in _computer.Hardware)
                {
                    // Hardware types not listed here are ignored. When two entries share a type,
                    // such as two CPUs, each writes the same properties, and the one listed last
                    // wins.
                    switch (hardware.HardwareType)
                    {
                        case HardwareType.Cpu:
                            libreModel.CpuName = hardware.Name;
                            HandleCPU(libreModel, hardware);
                            break;
                        case HardwareType.GpuNvidia:
                        case HardwareType.GpuAmd:

                            libreModel.GPUHardwareType = hardware.HardwareType;
                            libreModel.GpuName = hardware.Name;
                            HandleGPU(libreModel, hardware);
                            break;
                        case HardwareType.GpuIntel:
                            // An Intel GPU is shown only when GPUHardwareType is already GpuIntel.
                            // Once an Nvidia or AMD GPU has set the type, later Intel entries are
                            // skipped on every tick.
                            if (libreModel.GPUHardwareType == HardwareType.GpuIntel)
                            {
                                libreModel.GpuName = hardware.Name;
                                HandleGPU(libreModel, hardware);
                            }
                            break;
                        // Storage is the only type kept per device; HandleStorage keys entries by
                        // hardware name.
                        case HardwareType.Storage:
                            HandleStorage(libreModel, hardware);
                            break;
                        case HardwareType.Memory:

                            libreModel.MemoryName = hardware.Name;
                            HandleMemory(libreModel, hardware);
                            break;
                        case HardwareType.Motherboard:
                            libreModel.MotherboardName = hardware.Name;
                            HandleMotherboard(libreModel, hardware);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Reduces the CPU's sensors to single values. A sensor named exactly "CPU Package" is
        /// preferred for temperature and power, "CPU Total" for load, and the rest are folded into
        /// maxima or means.
        /// </summary>
        private static void HandleCPU(LibreModel model, IHardware hardware)
        {
            float cpuTemperatureMax = 0f;
            float cpuPackageTemperature = -1f;
            float cpuTotalLoad = 0f;
            float load = 0f;
            float cpuVoltage = 0f;
            float cpuClock = 0f;
            int cpuClockCount = 0;
            int cpuLoadCount = 0;
            int cpuVoltageCount = 0;
            float cpuPackagePower = 0f;
            float cpuPowerMax = 0f;
            foreach (var sensor in hardware.Sensors)
            {
                if (sensor.SensorType == SensorType.Temperature)
                {
                    // A "CPU Package" sensor with no value drops to the else branch, where
                    // HasValue fails again, so it is simply ignored.
                    if (sensor.Value.HasValue && sensor.Name == "CPU Package")
                    {
                        cpuPackageTemperature = sensor.Value.Value;
                    }
                    else
                    {
                        if (sensor.Value.HasValue && cpuTemperatureMax < sensor.Value)
                        {
                            cpuTemperatureMax = sensor.Value.Value;
                        }
                    }


                }
                else if (sensor.SensorType == SensorType.Load)
                {
                    if (sensor.Value.HasValue && sensor.Name == "CPU Total")
                    {
                        cpuTotalLoad = sensor.Value.Value;
                    }
                    else if (sensor.Value.HasValue)
                    {
                        cpuLoadCount += 1;
                        load += sensor.Value.Value;
                    }

                }
                else if (sensor.SensorType == SensorType.Power)
                {
                    if (sensor.Value.HasValue && sensor.Name == "CPU Package")
                    {
                        cpuPackagePower = sensor.Value.Value;
                    }
                    else
                    {
                        if (sensor.Value.HasValue && cpuPowerMax < sensor.Value)
                        {
                            cpuPowerMax = sensor.Value.Value;
                        }
                    }
                }
                else if (sensor.SensorType == SensorType.Clock)
                {
                    // The bus clock is not a core clock, so it stays out of the mean.
                    if (sensor.Value.HasValue && sensor.Name != "Bus Speed")
                    {
                        cpuClockCount += 1;
                        cpuClock += sensor.Value.Value;
                    }
                }
                else if (sensor.SensorType == SensorType.Voltage)
                {
                    if (sensor.Value.HasValue)
                    {
                        cpuVoltageCount += 1;
                        cpuVoltage += sensor.Value.Value;
                    }
                }
            }
            // The mean of the voltage sensors that had a value; with none, the previous value is
            // kept.
            if (cpuVoltageCount > 0)
            {
                model.CpuVoltageValue = cpuVoltage / cpuVoltageCount;
            }

            // A package reading of 0 or less counts as missing: with no package value and cores at
            // 55 and 61, the result is 61. The max starts at 0, so with no valued sensors the
            // temperature is written as 0.
            if (cpuPackageTemperature > 0)
            {
                model.CpuTempValue = cpuPackageTemperature;
            }
            else
            {
                model.CpuTempValue = cpuTemperatureMax;
            }

            if (cpuPackagePower > 0)
            {
                model.CpuPowerValue = cpuPackagePower;
            }
            else
            {
                model.CpuPowerValue = cpuPowerMax;
            }

            // A "CPU Total" of exactly 0 is treated like a missing one, so an idle CPU shows the
            // mean of the other load sensors instead. With no valued load sensors at all, the
            // previous value is kept.
            if (cpuTotalLoad > 0)
            {
                model.CpuLoadValue = cpuTotalLoad;
            }
            else if (cpuLoadCount > 0)
            {
                // This fallback is only used when there is no positive "CPU Total" load. It
                // averages the other load sensors that had a value: 40+60 gives 50.
                model.CpuLoadValue = load / cpuLoadCount;
            }
            if (cpuClock > 0)
            {
                // This is the mean of the valued core clock sensors: 4000+4200 gives 4100, with a
                // bus clock of 100 left out. When no clock has a value, the previous value is kept.
                model.CpuClockValue = cpuClock / cpuClockCount;
            }
        }

        /// <summary>
        /// GPU counterpart of HandleCPU. Sensors named "GPU Core" are preferred for temperature,
        /// load and clock when positive; otherwise the maximum of the other sensors of that type is
        /// used, and power is always the maximum.
        /// </summary>
        private static void HandleGPU(LibreModel model, IHardware hardware)
        {
            float temperature = 0f;
            float coreTemperature = 0f;
            float load = 0f;
            float coreLoad = 0f;
            float power = 0f;
            float clock = 0f;
            float coreClock = 0f;
            foreach (var sensor in hardware.Sensors)
            {
                if (sensor.SensorType == SensorType.Temperature)
                {
                    if (sensor.Value.HasValue && sensor.Name == "GPU Core")
                    {
                        coreTemperature = sensor.Value.Value;
                    }
                    else
                    {
                        if (sensor.Value.HasValue && temperature < sensor.Value)
                        {
                            temperature = sensor.Value.Value;
                        }
                    }
                }
                else if (sensor.SensorType == SensorType.Load)
                {
                    if (sensor.Value.HasValue && sensor.Name == "GPU Core")
                    {
                        coreLoad = sensor.Value.Value;
                    }
                    // There is no else here, unlike for temperature, so the core load also takes
                    // part in the maximum that is used when the core value is 0.
                    if (sensor.Value.HasValue && load < sensor.Value)
                    {
                        load = sensor.Value.Value;
                    }
                }
                else if (sensor.SensorType == SensorType.Power)
                {
                    // Every valued power sensor competes for the maximum, starting from 0, so
                    // negative readings leave the power at 0.
                    if (sensor.Value.HasValue && power < sensor.Value)
                    {
                        power = sensor.Value.Value;
                    }
                }
                else if (sensor.SensorType == SensorType.Clock)
                {
                    if (sensor.Value.HasValue && sensor.Name == "GPU Core")
                    {
                        coreClock = sensor.Value.Value;
                    }
                    if (sensor.Value.HasValue && clock < sensor.Value)
                    {
                        clock = sensor.Value.Value;
                    }
                }
                else if (sensor.SensorType == SensorType.Fan)
                {
                    if (sensor.Value.HasValue)
                    {
                        // Every non-negative fan reading overwrites GpuFan, so with several fans the
                        // last one listed is shown.
                        if (sensor.Value >= 0)
                        {
                            // The cast truncates toward zero, so 1234.7 RPM becomes "1234".
                            int fanPumpSpeed = (int)sensor.Value.Value;
                            model.GpuFan = fanPumpSpeed.ToString();
                        }
                    }

                }
            }
            // Temperature, load, clock and power are written on every call, so a GPU with no
            // sensors of a kind shows 0 for it rather than the previous value.
            if (coreTemperature > 0)
            {
                model.GpuTempValue = coreTemperature;
            }
            else
            {
                model.GpuTempValue = temperature;
            }
            if (coreLoad > 0)
            {
                model.GpuLoadValue = coreLoad;
            }
            else
            {
                model.GpuLoadValue = load;
            }
            if (coreClock > 0)
            {
                model.GpuClockValue = coreClock;
            }
            else
            {
                model.GpuClockValue = clock;
            }
            model.GpuPowerValue = power;
        }

        /// <summary>
        /// Takes the highest valued temperature and the highest valued load of one drive, each
        /// starting at 0, and stores them as a single HardStorage entry.
        /// </summary>
        private static void HandleStorage(LibreModel model, IHardware hardware)
        {
            float temperature = 0f;
            float load = 0f;
            foreach (var sensor in hardware.Sensors)
            {
                if (sensor.SensorType == SensorType.Temperature)
                {
                    if (sensor.Value.HasValue && temperature < sensor.Value)
                    {
                        temperature = sensor.Value.Value;
                    }
                }
                else if (sensor.SensorType == SensorType.Load)
                {
                    if (sensor.Value.HasValue && load < sensor.Value)
                    {
                        load = sensor.Value.Value;
                    }
                }
            }
            var hardStorage = new LibreModel.HardStorage
            {
                Name = hardware.Name,
                Load = load,
                TempC = temperature
            };

            // The name is the key: a drive seen before is replaced in place and a new one is
            // appended. Two drives with the same name therefore share one entry, and this method
            // never removes entries.
            var index = model.ListHardStorage.FindIndex(x => x.Name == hardware.Name);
            if (index < 0)
            {
                model.ListHardStorage.Add(hardStorage);
            }
            else
            {
                model.ListHardStorage[index] = hardStorage;
            }
        }

        /// <summary>
        /// Writes formatted strings only for the three sensors it matches by exact type and name. A
        /// matching sensor with no value leaves the previous string unchanged.
        /// </summary>
        private static void HandleMemory(LibreModel model, IHardware hardware)
        {
            foreach (var sensor in hardware.Sensors)
            {
                if (sensor.SensorType == SensorType.Load && sensor.Name == "Memory")
                {
                    if (sensor.Value.HasValue)
                    {
                        // F1 formatting gives one decimal, for example 42.37 becomes "42.4%". The
                        // text uses the current culture's decimal separator.
                        model.Memory = $"{sensor.Value.Value:F1}%";
                    }
                }
                else if (sensor.SensorType == SensorType.Load && sensor.Name == "Virtual Memory")
                {
                    if (sensor.Value.HasValue)
                    {
                        model.VirtualMemory = $"{sensor.Value.Value:F1}%";
                    }
                }
                else if (sensor.SensorType == SensorType.Data && sensor.Name == "Memory Used")
                {
                    if (sensor.Value.HasValue)
                    {
                        // The data value is printed as given with "GB" appended; no unit
                        // conversion is done here.
                        model.MemoryUsed = $"{sensor.Value.Value:F1}GB";
                    }
                }
            }
        }

        /// <summary>
        /// Reports the fastest fan among the SuperIO chips under the motherboard as an RPM string;
        /// sensors directly on the board node are not read.
        /// </summary>
        private static void HandleMotherboard(LibreModel model, IHardware hardware)
        {
            int max = 0;
            foreach (var subHardware in hardware.SubHardware)
            {
                if (subHardware.HardwareType == HardwareType.SuperIO)
                {
                    foreach (var sensor in subHardware.Sensors)
                    {
                        // string.Contains is an ordinal, case-sensitive match, so "Fan #1" counts
                        // but "fan 1" does not.
                        if (sensor.SensorType == SensorType.Fan && sensor.Name.Contains("Fan"))
                        {
                            if (sensor.Value.HasValue)
                            {
                                // Truncated like the GPU fan, so 899.9 counts as 899 when compared
                                // with the current maximum.
                                int fanSpeed = (int)sensor.Value.Value;
                                if (fanSpeed > max)
                                {
                                    max = fanSpeed;
                                }
                            }
                        }
                    }
                }
            }
            // max starts at 0, so BoardFan is always a number string and never empty or "-". As a
            // result, the fallback below never replaces it.
            model.BoardFan = max.ToString();



            int cpuFanSpeed = GetCPUFanSpeedFromWMI();
            if (string.IsNullOrEmpty(model.BoardFan) || model.BoardFan == "-")
            {
                model.BoardFan = cpuFanSpeed.ToString();
            }
        }

        public static int GetCPUFanSpeedFromWMI()
        {
            return 0;
        }
    }
}
