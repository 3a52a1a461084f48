// Replacement for LibUsbDotNet 3: only the members that src/LibUsb.cs calls, doing the work
// through libusb-1.0 (P/Invoke to libusb-1.0.so.0). A failure throws.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using LibUsbDotNet.Main;

namespace LibUsbDotNet.Main
{
    public enum WriteEndpointID : byte
    {
        Ep01 = 0x01
    }

    public struct UsbSetupPacket
    {
        public byte RequestType;
        public byte Request;
        public short Value;
        public short Index;
        public short Length;
    }
}

namespace LibUsbDotNet.LibUsb
{
    public enum LogLevel
    {
        None = 0,
        Error = 1,
        Warning = 2,
        Info = 3,
        Debug = 4
    }

    internal static class Native
    {
        private const string Lib = "libusb-1.0.so.0";

        [DllImport(Lib)] public static extern int libusb_init(out IntPtr context);
        [DllImport(Lib)] public static extern void libusb_set_debug(IntPtr context, int level);
        [DllImport(Lib)] public static extern IntPtr libusb_get_device_list(IntPtr context, out IntPtr list);
        [DllImport(Lib)] public static extern void libusb_free_device_list(IntPtr list, int unrefDevices);
        [DllImport(Lib)] public static extern IntPtr libusb_ref_device(IntPtr device);
        [DllImport(Lib)] public static extern int libusb_get_device_descriptor(IntPtr device, byte[] descriptor);
        [DllImport(Lib)] public static extern int libusb_open(IntPtr device, out IntPtr handle);
        [DllImport(Lib)] public static extern int libusb_set_auto_detach_kernel_driver(IntPtr handle, int enable);
        [DllImport(Lib)] public static extern int libusb_claim_interface(IntPtr handle, int interfaceNumber);
        [DllImport(Lib)] public static extern int libusb_control_transfer(IntPtr handle, byte requestType, byte request, ushort value, ushort index, byte[] data, ushort length, uint timeout);
        [DllImport(Lib)] public static extern int libusb_bulk_transfer(IntPtr handle, byte endpoint, byte[] data, int length, out int transferred, uint timeout);

        /// <summary>
        /// Throws for a negative libusb return code, naming the call.
        /// </summary>
        public static int Check(int result, string call)
        {
            if (result < 0)
            {
                throw new UsbException(call + " failed: libusb error " + result);
            }
            return result;
        }
    }

    public class UsbException : Exception
    {
        public UsbException(string message) : base(message) { }
    }

    public class UsbContext
    {
        private IntPtr _context;

        public UsbContext()
        {
            Native.Check(Native.libusb_init(out _context), "libusb_init");
        }

        public void SetDebugLevel(LogLevel level)
        {
            Native.libusb_set_debug(_context, (int)level);
        }

        public UsbDeviceCollection List()
        {
            long count = Native.Check((int)Native.libusb_get_device_list(_context, out IntPtr list), "libusb_get_device_list");
            var devices = new List<IUsbDevice>();
            for (int i = 0; i < count; i++)
            {
                devices.Add(new UsbDevice(Native.libusb_ref_device(Marshal.ReadIntPtr(list, i * IntPtr.Size))));
            }
            Native.libusb_free_device_list(list, 1);
            return new UsbDeviceCollection(devices);
        }
    }

    public class UsbDeviceCollection : ReadOnlyCollection<IUsbDevice>
    {
        public UsbDeviceCollection(IList<IUsbDevice> devices) : base(devices) { }
    }

    public interface IUsbDevice
    {
        int VendorId { get; }
        int ProductId { get; }
        void Open();
        UsbEndpointWriter OpenEndpointWriter(WriteEndpointID endpointId);
        int ControlTransfer(UsbSetupPacket setupPacket, byte[] buffer, int offset, int length);
    }

    public class UsbDevice : IUsbDevice
    {
        private readonly IntPtr _device;
        private IntPtr _handle;

        public UsbDevice(IntPtr device)
        {
            _device = device;
            byte[] descriptor = new byte[18];
            Native.Check(Native.libusb_get_device_descriptor(device, descriptor), "libusb_get_device_descriptor");
            // idVendor and idProduct are little-endian words at offsets 8 and 10.
            VendorId = descriptor[8] | descriptor[9] << 8;
            ProductId = descriptor[10] | descriptor[11] << 8;
        }

        public int VendorId { get; }
        public int ProductId { get; }

        public void Open()
        {
            Native.Check(Native.libusb_open(_device, out _handle), "libusb_open");
        }

        /// <summary>
        /// Claims interface 0, detaching a kernel driver that holds it, so bulk writes can go out.
        /// </summary>
        public UsbEndpointWriter OpenEndpointWriter(WriteEndpointID endpointId)
        {
            Native.libusb_set_auto_detach_kernel_driver(_handle, 1);
            // LibUsbDotNet's OpenEndpointWriter claims nothing and leaves ClaimInterface to the
            // caller. This stub claims interface 0 itself, whichever endpoint is asked for.
            Native.Check(Native.libusb_claim_interface(_handle, 0), "libusb_claim_interface");
            return new UsbEndpointWriter(_handle, (byte)endpointId);
        }

        public int ControlTransfer(UsbSetupPacket setupPacket, byte[] buffer, int offset, int length)
        {
            byte[] data = new byte[length];
            Array.Copy(buffer, offset, data, 0, length);
            // The data travel in a copy, so bytes read by a device-to-host request never reach
            // buffer. LibUsbDotNet's ControlTransfer fills the caller's buffer instead.
            return Native.Check(Native.libusb_control_transfer(_handle, setupPacket.RequestType, setupPacket.Request,
                (ushort)setupPacket.Value, (ushort)setupPacket.Index, data, (ushort)length, 1000), "libusb_control_transfer");
        }
    }
}

namespace LibUsbDotNet
{
    using LibUsbDotNet.LibUsb;

    public class UsbEndpointWriter
    {
        private readonly IntPtr _handle;
        private readonly byte _endpoint;

        internal UsbEndpointWriter(IntPtr handle, byte endpoint)
        {
            _handle = handle;
            _endpoint = endpoint;
        }

        public void Write(byte[] buffer, int timeout, out int transferLength)
        {
            // A failed transfer throws here, whereas LibUsbDotNet's Write returns an Error code.
            Native.Check(Native.libusb_bulk_transfer(_handle, _endpoint, buffer, buffer.Length, out transferLength, (uint)timeout), "libusb_bulk_transfer");
        }
    }
}
