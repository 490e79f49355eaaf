// Stand-in for the OS's USB arrival and removal notifications (user32 RegisterDeviceNotification
// and WM_DEVICECHANGE), which Mono on Linux does not have. Register watches the Micro I's serial
// device path (environment variable MICROI_DEVICE, default /dev/ttyACM0) and, when it appears or
// goes, hands the registered window a WM_DEVICECHANGE message whose LParam is a device-interface
// broadcast naming the Micro I's USB interface (VID_1207&PID_1007), as Windows does.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public static class UsbDeviceNotifications
{
    const int WM_DEVICECHANGE = 0x0219;
    const int DBT_DEVICEARRIVAL = 0x8000;
    const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
    const int DBT_DEVTYP_DEVICEINTERFACE = 5;
    const int ERROR_INVALID_PARAMETER = 87;
    static int registrations;

    public static int LastError;

    public static string DevicePath
    {
        get { return Environment.GetEnvironmentVariable("MICROI_DEVICE") ?? "/dev/ttyACM0"; }
    }

    /// <summary>Polls the device path on the window's thread; returns a non-zero handle.</summary>
    public static IntPtr Register(IntPtr recipient, IntPtr filter, int flags)
    {
        Control window = Control.FromHandle(recipient);
        if (window == null || Marshal.ReadInt32(filter, 4) != DBT_DEVTYP_DEVICEINTERFACE)
        {
            LastError = ERROR_INVALID_PARAMETER;
            return IntPtr.Zero;
        }
        Guid classGuid = (Guid)Marshal.PtrToStructure(new IntPtr(filter.ToInt64() + 12), typeof(Guid));
        bool present = File.Exists(DevicePath);
        Timer timer = new Timer { Interval = 500 };
        timer.Tick += delegate
        {
            bool now = File.Exists(DevicePath);
            if (now == present) return;
            present = now;
            Send(window, now ? DBT_DEVICEARRIVAL : DBT_DEVICEREMOVECOMPLETE, classGuid);
        };
        window.Disposed += delegate { timer.Dispose(); };
        timer.Start();
        return new IntPtr(++registrations);
    }

    static void Send(Control window, int eventType, Guid classGuid)
    {
        string name = @"\\?\USB#VID_1207&PID_1007#MICROI#{" + classGuid + "}";
        const int headerSize = 28, nameChars = 255;
        IntPtr broadcast = Marshal.AllocHGlobal(headerSize + nameChars * 2);
        try
        {
            Marshal.Copy(new byte[headerSize + nameChars * 2], 0, broadcast, headerSize + nameChars * 2);
            Marshal.WriteInt32(broadcast, 0, headerSize + (name.Length + 1) * 2);
            Marshal.WriteInt32(broadcast, 4, DBT_DEVTYP_DEVICEINTERFACE);
            Marshal.Copy(classGuid.ToByteArray(), 0, new IntPtr(broadcast.ToInt64() + 12), 16);
            // Windows writes the name in UTF-16; Mono's marshaller reads the structure's name
            // (char[], CharSet.Unicode) one byte a character, so it is written that way here.
            Marshal.Copy(System.Text.Encoding.ASCII.GetBytes(name), 0, new IntPtr(broadcast.ToInt64() + headerSize), name.Length);
            Message m = Message.Create(window.Handle, WM_DEVICECHANGE, new IntPtr(eventType), broadcast);
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(window, new object[] { m });
        }
        finally
        {
            Marshal.FreeHGlobal(broadcast);
        }
    }
}
