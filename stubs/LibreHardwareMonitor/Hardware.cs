// Stand-in for LibreHardwareMonitorLib: only what SYLENIA's LibreHelper and LibreModel use. Its
// hardware comes from a text file of readings whose path SENSORS_FILE names, one sensor a line:
//   hardware type, hardware name, sensor type, sensor name, value
// An empty value is no reading; a line of just "hardware type, hardware name" adds hardware with
// no sensors; SuperIO hardware is sub-hardware of the motherboard before it; a line starting with # is a comment.
// With no SENSORS_FILE there is no hardware.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace LibreHardwareMonitor.Hardware
{
    public enum HardwareType
    {
        Motherboard,
        SuperIO,
        Cpu,
        Memory,
        GpuNvidia,
        GpuAmd,
        GpuIntel,
        Storage
    }

    public enum SensorType
    {
        Voltage,
        Clock,
        Temperature,
        Load,
        Fan,
        Power,
        Data
    }

    public interface IVisitor
    {
        void VisitComputer(IComputer computer);
        void VisitHardware(IHardware hardware);
        void VisitSensor(ISensor sensor);
        void VisitParameter(IParameter parameter);
    }

    public interface IComputer
    {
        void Traverse(IVisitor visitor);
    }

    public interface IParameter
    {
    }

    public interface ISensor
    {
        string Name { get; }
        SensorType SensorType { get; }
        float? Value { get; }
    }

    public interface IHardware
    {
        string Name { get; }
        HardwareType HardwareType { get; }
        ISensor[] Sensors { get; }
        IHardware[] SubHardware { get; }
        void Update();
        void Accept(IVisitor visitor);
    }

    internal class Sensor : ISensor
    {
        public string Name { get; set; }
        public SensorType SensorType { get; set; }
        public float? Value { get; set; }
    }

    internal class Hardware : IHardware
    {
        public string Name { get; set; }
        public HardwareType HardwareType { get; set; }
        public List<Sensor> SensorList = new List<Sensor>();
        public List<Hardware> SubHardwareList = new List<Hardware>();

        public ISensor[] Sensors => SensorList.ToArray();
        public IHardware[] SubHardware => SubHardwareList.ToArray();

        /// <summary>
        /// Reads the file again and takes this hardware's values from it; a file that can't be
        /// read now leaves the last values.
        /// </summary>
        public void Update()
        {
            List<Hardware> read;
            try
            {
                read = Computer.ReadFile();
            }
            catch (Exception)
            {
                return;
            }
            Hardware same = read.Concat(read.SelectMany(h => h.SubHardwareList))
                .FirstOrDefault(h => h.HardwareType == HardwareType && h.Name == Name);
            foreach (Sensor sensor in SensorList)
            {
                // Each value comes from the file, not from a device. A sensor the file no longer
                // lists reads null, and one added after Open never appears.
                sensor.Value = same?.SensorList.FirstOrDefault(s => s.SensorType == sensor.SensorType && s.Name == sensor.Name)?.Value;
            }
        }

        public void Accept(IVisitor visitor)
        {
            visitor.VisitHardware(this);
        }
    }

    public class Computer : IComputer
    {
        public bool IsCpuEnabled { get; set; }
        public bool IsGpuEnabled { get; set; }
        public bool IsMemoryEnabled { get; set; }
        public bool IsMotherboardEnabled { get; set; }
        public bool IsControllerEnabled { get; set; }
        public bool IsNetworkEnabled { get; set; }
        public bool IsStorageEnabled { get; set; }

        public IList<IHardware> Hardware { get; private set; } = new List<IHardware>();

        /// <summary>
        /// Reads the file and keeps the hardware of the enabled groups. A line it cannot read
        /// throws, naming the line.
        /// </summary>
        public void Open()
        {
            Hardware = ReadFile().Where(IsEnabled).Cast<IHardware>().ToList();
        }

        public void Close()
        {
            Hardware = new List<IHardware>();
        }

        public void Accept(IVisitor visitor)
        {
            visitor.VisitComputer(this);
        }

        public void Traverse(IVisitor visitor)
        {
            foreach (IHardware hardware in Hardware)
            {
                hardware.Accept(visitor);
            }
        }

        /// <summary>
        /// IsControllerEnabled and IsNetworkEnabled select nothing in this stub, while
        /// LibreHardwareMonitor opens controller and network hardware when they are set.
        /// </summary>
        private bool IsEnabled(Hardware hardware)
        {
            switch (hardware.HardwareType)
            {
                case HardwareType.Cpu:
                    return IsCpuEnabled;
                case HardwareType.GpuNvidia:
                case HardwareType.GpuAmd:
                case HardwareType.GpuIntel:
                    return IsGpuEnabled;
                case HardwareType.Memory:
                    return IsMemoryEnabled;
                case HardwareType.Storage:
                    return IsStorageEnabled;
                default:
                    return IsMotherboardEnabled;
            }
        }

        internal static List<Hardware> ReadFile()
        {
            var result = new List<Hardware>();
            string path = Environment.GetEnvironmentVariable("SENSORS_FILE");
            if (string.IsNullOrEmpty(path))
            {
                return result;
            }
            string[] lines = File.ReadAllLines(path);
            Hardware motherboard = null;
            for (int number = 1; number <= lines.Length; number++)
            {
                string line = lines[number - 1];
                string text = line.Trim();
                if (text.Length == 0 || text.StartsWith("#"))
                {
                    continue;
                }
                string[] fields = text.Split(',').Select(f => f.Trim()).ToArray();
                if ((fields.Length != 2 && fields.Length != 5) || !Enum.TryParse(fields[0], out HardwareType type) || fields[1].Length == 0)
                {
                    throw new FormatException($"{path} line {number}: \"{line}\"");
                }
                List<Hardware> siblings = result;
                if (type == HardwareType.SuperIO)
                {
                    siblings = motherboard?.SubHardwareList
                        ?? throw new FormatException($"{path} line {number}: SuperIO with no motherboard before it");
                }
                // Repeated lines with the same type and name merge into one hardware, so its
                // sensors can be spread over many lines.
                Hardware hardware = siblings.FirstOrDefault(h => h.HardwareType == type && h.Name == fields[1]);
                if (hardware == null)
                {
                    hardware = new Hardware { Name = fields[1], HardwareType = type };
                    siblings.Add(hardware);
                }
                if (type == HardwareType.Motherboard)
                {
                    motherboard = hardware;
                }
                if (fields.Length == 5)
                {
                    float value = 0;
                    if (!Enum.TryParse(fields[2], out SensorType sensorType) || fields[3].Length == 0 ||
                        (fields[4].Length > 0 && !float.TryParse(fields[4], NumberStyles.Float, CultureInfo.InvariantCulture, out value)))
                    {
                        throw new FormatException($"{path} line {number}: \"{line}\"");
                    }
                    hardware.SensorList.Add(new Sensor { Name = fields[3], SensorType = sensorType, Value = fields[4].Length > 0 ? value : (float?)null });
                }
            }
            return result;
        }
    }
}
