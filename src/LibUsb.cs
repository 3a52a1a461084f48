using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using LibUsbDotNet;
using LibUsbDotNet.Main;
using LibUsbDotNet.LibUsb;

public static class LibUsb
{
    // Touch monitor Product ID
    private const int ProductId = 0xB128;

    // Touch monitor Vendor ID
    private const int VendorId = 0x1F3A;

    private static UsbEndpointWriter writeEndpoint;
    private static UsbContext USB_Context = new UsbContext();
    private static UsbSetupPacket setupPacket = new UsbSetupPacket();
    private static UsbDeviceCollection usbDeviceCollection;
    private static IUsbDevice selectedDevice;
    private static bool Usb_Status = false;

    private static System.Threading.Timer UsbTimer;

    /// <summary>
    /// Checksum byte for an 8-byte command: 0xFF minus the low byte of the sum of every byte passed
    /// in. Callers pass the whole buffer with byte 7 still zero, so it adds nothing. Example: 0x81
    /// + 0x01 = 0x82, and 0xFF - 0x82 = 0x7D.
    /// </summary>
    private static byte cmd_CS_check(byte[] pData)
    {
        uint sum = 0;
        uint checksum = 0xff;

        for (int i = 0; i < pData.Length; i++)
        {
            sum += pData[i];
        }
        // Only the low 8 bits of the sum count, so a long buffer whose sum overflows a byte still
        // gives a value between 0 and 0xFF.
        sum &= 0xff;

        checksum -= sum;

        return (byte)checksum;
    }

    public static void Open()
    {
        // Polls every 2000 ms from the start for as long as the process runs; the callback does
        // nothing while Usb_Status is true.
        UsbTimer = new System.Threading.Timer(new System.Threading.TimerCallback(UsbTimerCallback), null, 0, 2000);
    }

    /// <summary>
    /// Provide a low-level interface to send CTRL commands,
    /// you can call this function to send CTRL commands to achieve
    /// vibration mode,brightness adjustment
    /// </summary>
    /// <param name="buf">byte array to send</param>
    public static void Ctrl_Send(byte[] buf)
    {
        if (Usb_Status)
        {
            // Class-type, host-to-device control request 0x09 with value 0x300, sent as exactly 8
            // bytes. Buffers shorter than 8 bytes are not checked for here.
            setupPacket.RequestType = 0x21;
            setupPacket.Request = 0x9;
            setupPacket.Value = 0x300;
            setupPacket.Index = 0;
            setupPacket.Length = 8;
            try
            {
                if (selectedDevice != null)
                {
                    selectedDevice.ControlTransfer(setupPacket, buf, 0, 8);
                }
            }
            catch
            {
                // Any transfer failure clears Usb_Status, so the polling timer opens the device
                // again on its next tick.
                Usb_Status = false;
            }
        }
    }
    /// <summary>
    /// Underlying interface for transmitting scene pictures, provide low-level
    /// USB data interface, no processing, please call this when you know what
    ///  you want to do. Send 1024 bytes at a time
    /// </summary>
    /// <param name="buf"> In the RGB565 format, 1 pixel occupies 2 bytes</param>
    public static void Data_Send(byte[] buf)
    {
        if (Usb_Status)
        {
            try
            {
                int transferLength = buf.Length;
                if (selectedDevice != null)
                {
                    if (writeEndpoint != null)
                    {

                        // The 30 is the write timeout in milliseconds. transferLength is
                        // overwritten with the count actually written and is not checked.
                        writeEndpoint.Write(buf, 30, out transferLength);
                    }
                }
            }
            catch
            {
                // A failed bulk write also clears Usb_Status. Later writes are then skipped until
                // the device is reopened.
                Usb_Status = false;
            }
        }
    }
    /// <summary>
    /// Returns false without sending anything while the device is not open, and false when the
    /// send fails. The caller keeps its pending flag set and retries on the next frame.
    /// </summary>
    public static bool LCDSetBrightDir(int bright, int dir)
    {
        byte[] buf = new byte[8];

        if (!Usb_Status)
        {
            return false;
        }
        buf[0] = 0x81;
        buf[1] = 0x4;
        // Orientation code is 0 to 3. Any angle other than 90, 180 or 270, including 0, maps to 0.
        switch (dir)
        {
            case 90:
                buf[2] = 0x1;
                break;
            case 180:
                buf[2] = 0x2;
                break;
            case 270:
                buf[2] = 0x3;
                break;
            default:
                buf[2] = 0x0;
                break;
        }
        // Brightness is sent inverted. For example, the default 4 becomes 4 and 8 becomes 0.
        // Values above 8 wrap when cast to byte.
        buf[3] = (byte)(8 - bright);
        buf[4] = 0x0;
        buf[5] = 0x0;
        buf[6] = 0x0;
        buf[7] = cmd_CS_check(buf);

        Ctrl_Send(buf);
        // Ctrl_Send clears Usb_Status when the transfer fails.
        return Usb_Status;
    }
    /// <summary>
    /// Sends only whole 1024-byte blocks; a final partial block is dropped. LcdBufByte is 115,712
    /// bytes, so exactly 113 blocks are sent.
    /// </summary>
    public static void LCD_Send_DisplayData(byte[] buf)
    {
        byte[] buf1 = new byte[1024];

        int times = buf.Length / 1024;
        for (int i = 0; i < times; i++)
        {
            // buf1 is reused for every block, which is fine only because Data_Send writes
            // synchronously.
            Array.Copy(buf, i * 1024, buf1, 0, 1024);
            Data_Send(buf1);
        }
    }
    public static void LCD_Auto_Display_CMD(byte Dir)
    {
        byte[] buf = new byte[8];

        buf[0] = 0x81;
        buf[1] = 0x0;
        buf[2] = Dir;
        buf[3] = 0x0;
        buf[4] = 0x0;
        buf[5] = 0x1;
        buf[6] = 0x0;
        buf[7] = cmd_CS_check(buf);

        Ctrl_Send(buf);
    }
    public static void LCD_Ctrl_Display_CMD()
    {
        byte[] buf = new byte[8];

        buf[0] = 0x81;
        buf[1] = 0x1;
        buf[2] = 0x0;
        buf[3] = 0x0;
        buf[4] = 0x0;
        buf[5] = 0x0;
        buf[6] = 0x0;
        buf[7] = cmd_CS_check(buf);

        Ctrl_Send(buf);
    }
    public static void LCD_Updata_CMD()
    {
        byte[] buf = new byte[8];

        buf[0] = 0x90;
        buf[1] = 0x0;
        buf[2] = 0x0;
        buf[3] = 0x0;
        buf[4] = 0x0;
        buf[5] = 0x0;
        buf[6] = 0x0;
        buf[7] = cmd_CS_check(buf);

        Ctrl_Send(buf);
    }

    /// <summary>
    /// Runs on a thread-pool thread, not the UI thread, so the MessageBox below is shown from a
    /// background thread.
    /// </summary>
    private static void UsbTimerCallback(object state)
    {
        if (Usb_Status == false)
        {
            USB_Context.SetDebugLevel(LogLevel.Info);

            // Get a list of all connected devices
            usbDeviceCollection = USB_Context.List();

            if (usbDeviceCollection != null)
            {
                // Picks the first device matching both vendor and product ID, so only one panel is
                // driven.
                selectedDevice = usbDeviceCollection.Where(d => d.ProductId == ProductId && d.VendorId == VendorId).FirstOrDefault();

                // If a device is found
                if (selectedDevice != null)
                {
                    // Open the device
                    try
                    {
                        selectedDevice.Open();

                        // Get an endpoint writer
                        writeEndpoint = selectedDevice.OpenEndpointWriter(WriteEndpointID.Ep01);

                        Usb_Status = true;
                    }
                    catch (Exception)
                    {
                        Usb_Status = false;
                        usbDeviceCollection = null;
                        selectedDevice = null;
                        writeEndpoint = null;

                        MessageBox.Show("Device not connected, software will crash.");
                    }
                }
            }
        }

    }
}
