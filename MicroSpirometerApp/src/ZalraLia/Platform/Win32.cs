/*
 * Collects the device-change message constants, the USB device interface class GUID and the
 * broadcast structure layouts that a window needs to register for and decode USB arrival and
 * removal messages, and routes registration and its error code through UsbDeviceNotifications.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalraLia.Platform
{
    /// <summary>
    /// Declarations for the OS's USB device arrival and removal notifications. Under Mono there is
    /// no user32, so the two calls go to the stand-in in stubs/UsbNotifications.
    /// </summary>
    public static class Win32
    {
        public const int WM_DEVICECHANGE = 0x0219;
        public const int DBT_DEVICEARRIVAL = 0x8000;
        public const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        public const int DBT_DEVTYP_DEVICEINTERFACE = 5;
        public static readonly Guid GUID_DEVINTERFACE_USB_DEVICE = new Guid("A5DCBF10-6530-11D2-901F-00C04FB951ED");

        /// <summary>
        /// Common header of every broadcast; dbch_devicetype tells which longer structure follows
        /// and is compared with DBT_DEVTYP_DEVICEINTERFACE.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DEV_BROADCAST_HDR
        {
            public int dbch_size;
            public int dbch_devicetype;
            public int dbch_reserved;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct DEV_BROADCAST_DEVICEINTERFACE
        {
            public int dbcc_size;
            public int dbcc_devicetype;
            public int dbcc_reserved;
            public Guid dbcc_classguid;
            /// <summary>
            /// Only the first character of the name is declared; the rest of the variable-length
            /// name follows it in the same memory.
            /// </summary>
            public short dbcc_name;
        }

        /// <summary>
        /// Same message read with a fixed 255-character Unicode name buffer and the class GUID as
        /// 16 raw bytes, so marshalling copies the whole name.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct DEV_BROADCAST_DEVICEINTERFACE1
        {
            public int dbcc_size;
            public int dbcc_devicetype;
            public int dbcc_reserved;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] dbcc_classguid;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)]
            public char[] dbcc_name;
        }

        /// <summary>
        /// Passes its arguments unchanged to UsbDeviceNotifications.Register and returns its
        /// handle.
        /// </summary>
        public static IntPtr RegisterDeviceNotification(IntPtr hRecipient, IntPtr NotificationFilter, int Flags)
        {
            return UsbDeviceNotifications.Register(hRecipient, NotificationFilter, Flags);
        }

        public static int GetLastError()
        {
            return UsbDeviceNotifications.LastError;
        }
    }
}
