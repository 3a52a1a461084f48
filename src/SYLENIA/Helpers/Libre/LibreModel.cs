/*
 * Holds hardware sensor readings twice over, as raw floats for calculations and as display strings
 * in which "-" marks a missing reading. Only the four string properties CpuTemp, GpuTemp,
 * StorageTemp and Memory raise PropertyChanged when set, so views bound to them refresh. Every
 * other member is a plain public field whose writes go unannounced. Reset returns the readings to
 * their placeholder state between sessions or after a failure.
 */
using LibreHardwareMonitor.Hardware;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;

namespace SYLENIA.Helpers.Libre
{
    public class LibreModel : INotifyPropertyChanged
    {
        public float CpuTempValue = 0;
        public float CpuLoadValue = 0;
        public float CpuPowerValue = 0;
        public float CpuClockValue = 0;
        public float CpuVoltageValue = 0;
        public float GpuTempValue = 0;
        public float GpuLoadValue = 0;
        public float GpuPowerValue = 0;
        public float GpuClockValue = 0;
        public float StorageTempValue = 0;
        public float StorageLoadValue = 0;
        /// <summary>
        /// Defaults to GpuIntel, and Reset restores that same value rather than clearing it.
        /// </summary>
        public HardwareType GPUHardwareType = HardwareType.GpuIntel;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no subscribers the null check makes this a no-op, so setting a property before any
        /// binding exists is harmless.
        /// </summary>
        public void OnPropertyChanged(string v) { if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(v)); }

        public string CpuName = "-";
        public string CpuTempText = "-";
        public string CpuLoad = "-";
        public string CpuPower = "-";
        public string CpuClock = "-";
        public string CpuVoltage = "-";

        public string GpuName = "-";
        public string GpuTempText = "-";
        public string GpuLoad = "-";
        public string GpuPower = "-";
        public string GpuClock = "-";
        public string GpuFan = "-";

        public List<HardStorage> ListHardStorage = new List<HardStorage>();
        /// <summary>
        /// Holds one entry per drive, with raw temperature and load. Reset leaves ListHardStorage
        /// untouched, so entries survive a reset.
        /// </summary>
        public class HardStorage
        {
            public string Name;
            public float TempC;
            public float Load;
        }

        public string StorageName = "-";
        public string StorageTempText = "-";
        public string StorageLoad = "-";

        public string MotherboardName = "-";
        public string MemoryText = "-";
        public string MotherboardVoltage = "-";
        public string MotherboardTemp = "-";

        public string BoardName = "-";
        public string BoardFan = "-";

        public string MemoryName = "-";
        public string VirtualMemory = "-";
        public string MemoryUsed = "-";

        /// <summary>
        /// Each of these properties wraps its matching Text field. Assigning CpuTempText directly
        /// changes the value without notifying bound views.
        /// </summary>
        public string CpuTemp { get { return CpuTempText; } set { CpuTempText = value; OnPropertyChanged("CpuTemp"); } }
        public string GpuTemp { get { return GpuTempText; } set { GpuTempText = value; OnPropertyChanged("GpuTemp"); } }
        public string StorageTemp { get { return StorageTempText; } set { StorageTempText = value; OnPropertyChanged("StorageTemp"); } }
        public string Memory { get { return MemoryText; } set { MemoryText = value; OnPropertyChanged("Memory"); } }

        /// <summary>
        /// Setting CpuTemp, GpuTemp, StorageTemp and Memory here fires four change events. The name
        /// fields (CpuName, GpuName, StorageName, MotherboardName, BoardName, MemoryName),
        /// VirtualMemory and MemoryUsed keep their last values.
        /// </summary>
        public void Reset()
        {

            CpuTemp = "-";
            CpuLoad = "-";
            CpuPower = "-";
            CpuClock = "-";
            CpuVoltage = "-";

            GpuTemp = "-";
            GpuLoad = "-";
            GpuPower = "-";
            GpuClock = "-";
            GpuFan = "-";

            CpuTempValue = 0;
            CpuLoadValue = 0;
            CpuPowerValue = 0;
            CpuClockValue = 0;
            CpuVoltageValue = 0;

            GpuTempValue = 0;
            GpuLoadValue = 0;
            GpuPowerValue = 0;
            GpuClockValue = 0;

            StorageTempValue = 0;
            StorageLoadValue = 0;

            StorageTemp = "-";
            StorageLoad = "-";

            Memory = "-";
            MotherboardVoltage = "-";
            MotherboardTemp = "-";

            BoardFan = "-";

            GPUHardwareType = HardwareType.GpuIntel;
        }
    }

}
