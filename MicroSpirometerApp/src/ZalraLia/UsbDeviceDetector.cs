/*
 * A Windows Forms control that watches for USB device-interface arrival and removal and raises
 * OnDeviceAttached or OnDeviceRemoved for the device whose interface path carries
 * VID_1207&PID_1007. StartMonitoring registers the control's window handle for these
 * notifications. WndProc routes WM_DEVICECHANGE to OnDeviceChange, which reads the broadcast
 * structure, filters by device ID and raises events unless paused. IsConnected checks presence
 * separately by opening a USB port.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using CommsNET;
using ZalraLia.Platform;

namespace ZalraLia
{
    public partial class UsbDeviceDetector : UserControl
    {
        public UsbDeviceDetector()
        {
            InitializeComponent();
        }

        public event EventHandler OnDeviceAttached;
        public event EventHandler OnDeviceRemoved;

        /// <summary>
        /// When true, notifications are still received and parsed, but no event is raised; Windows
        /// registration is left in place.
        /// </summary>
        bool paused;

        public void StartMonitoring()
        {
            paused = false;
            RegisterDeviceNotification();
        }

        public void PauseMonitoring()
        {
            paused = true;
        }
        
        public void ResumeMonitoring()
        {
            paused = false;
        }


        private void RaiseDeviceAttachedEvent()
        {
            if (OnDeviceAttached != null && !paused)
            {
                OnDeviceAttached(this, new EventArgs());
            }
        }

        private void RaiseDeviceRemovedEvent()
        {
            if (OnDeviceRemoved != null && !paused)
            {
                OnDeviceRemoved(this, new EventArgs());
            }
        }

        private bool IsMyDevice(string devID)
        {
            string[] devIDArray;
            devIDArray = devID.Split('#');
            // VID_1207 = vendor ID, PID_1007 = product ID
            if (devIDArray[1].ToUpper() == "VID_1207&PID_1007")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Copies a filter for the USB device interface class into unmanaged memory and registers
        /// it with this control's handle, so WM_DEVICECHANGE for that class reaches WndProc.
        /// </summary>
        private void RegisterDeviceNotification()
        {
            Win32.DEV_BROADCAST_DEVICEINTERFACE myDeviceInterface = new Win32.DEV_BROADCAST_DEVICEINTERFACE();

            int size = Marshal.SizeOf(myDeviceInterface);
            myDeviceInterface.dbcc_size = size;
            myDeviceInterface.dbcc_devicetype = Win32.DBT_DEVTYP_DEVICEINTERFACE;
            myDeviceInterface.dbcc_reserved = 0;
            myDeviceInterface.dbcc_classguid = Win32.GUID_DEVINTERFACE_USB_DEVICE;
            myDeviceInterface.dbcc_name = 0;

            IntPtr devBroadcastDeviceInterfaceBuffer = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(myDeviceInterface, devBroadcastDeviceInterfaceBuffer, true);

            IntPtr notificationHandle = Win32.RegisterDeviceNotification(this.Handle, devBroadcastDeviceInterfaceBuffer, 0);
            // The buffer is freed before the result is checked, so it is released whether or not
            // registration succeeded.
            Marshal.FreeHGlobal(devBroadcastDeviceInterfaceBuffer);

            if (notificationHandle == System.IntPtr.Zero)
            {
                // Registration failed. Call GetLastError for the cause of the error.
                throw new System.Exception(Win32.GetLastError().ToString());
            }

        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case Win32.WM_DEVICECHANGE:
                    OnDeviceChange(ref m);
                    break;
            }
            
        // Every message is passed on, including WM_DEVICECHANGE, so default handling still runs.
        base.WndProc(ref m); // very important
        }

        private void OnDeviceChange(ref Message msg)
        {
           // WParam holds the event type, and LParam points to a structure that begins with a
           // DEV_BROADCAST_HDR.
           int eventType = (int)msg.WParam;
           if (eventType == Win32.DBT_DEVICEARRIVAL || eventType == Win32.DBT_DEVICEREMOVECOMPLETE)
           {
              Win32.DEV_BROADCAST_HDR hdr = (Win32.DEV_BROADCAST_HDR)Marshal.PtrToStructure(msg.LParam, typeof(Win32.DEV_BROADCAST_HDR));

              int size = Marshal.ReadInt32(msg.LParam, 0);
              // Byte offset 4 is the header's device type; only device-interface broadcasts are
              // read further.
              int deviceType = Marshal.ReadInt32(msg.LParam, 4);

              if (deviceType == Win32.DBT_DEVTYP_DEVICEINTERFACE)
              {
                 Win32.DEV_BROADCAST_DEVICEINTERFACE1 devInterface = (Win32.DEV_BROADCAST_DEVICEINTERFACE1)Marshal.PtrToStructure
                    (msg.LParam, typeof(Win32.DEV_BROADCAST_DEVICEINTERFACE1));

                 string deviceInstanceName = new string(devInterface.dbcc_name);

                 if (IsMyDevice(deviceInstanceName))
                 {
                    if (eventType == Win32.DBT_DEVICEARRIVAL)
                    {
                       RaiseDeviceAttachedEvent();
                    }
                    else if (eventType == Win32.DBT_DEVICEREMOVECOMPLETE)
                    {
                       RaiseDeviceRemovedEvent();
                    }
                 }
              }
           }
        }

        /// <summary>
        /// Creates a USB port, tries to open it, records IsOpenProp and closes it.
        /// </summary>
        public bool IsConnected()
        {
            MMDevice MMLib = new MMDevice();
            MMLib.CreateUSBPort();
            MMLib.Open("USB", false, null);
            bool opened = MMLib.IsOpenProp;
            MMLib.Close();

            return opened;
        }
    }
}
