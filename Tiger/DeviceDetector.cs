/*
 * Raises DeviceArrived or DeviceRemoved when the instrument is plugged in or unplugged. Under
 * Mono, a WinForms timer checks presence once a second and raises an event only when the answer
 * changes. On Windows, the constructor registers the form for device-interface notifications, and
 * the form must pass its messages to WndProc. WndProc refreshes the DockDevices list, whose change
 * events become the same two events.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using log4net;

namespace Tiger
{
    /// <summary>
    /// Tells the main form when an instrument is plugged in or removed. On Windows the form's
    /// WM_DEVICECHANGE messages make DockDevices list the instrument's USB entries again. Mono has
    /// neither those messages nor WMI, so there a timer asks the driver whether the instrument
    /// answers (T1Dll.Ping, which leaves the link as it is) and raises the events on a change.
    /// </summary>
    public class DeviceDetector
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(DeviceDetector));

        const int WM_DEVICECHANGE = 0x0219;
        const int DBT_DEVICEARRIVAL = 0x8000;
        const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        const int DBT_DEVTYP_DEVICEINTERFACE = 5;
        const int DEVICE_NOTIFY_ALL_INTERFACE_CLASSES = 4;
        const int PollInterval = 1000;

        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr RegisterDeviceNotification(IntPtr recipient, IntPtr filter, int flags);

        public event DriveDetectorEventHandler DeviceArrived;
        public event DriveDetectorEventHandler DeviceRemoved;

        /// <summary>
        /// Decided once per process: if the Mono.Runtime type exists, polling is used instead of
        /// Windows notifications.
        /// </summary>
        static readonly bool _polling = Type.GetType("Mono.Runtime") != null;
        DockDevices _dock;
        Timer _timer;
        /// <summary>
        /// Last presence seen by Poll; used only in polling mode.
        /// </summary>
        bool _present;

        public DeviceDetector(Form form)
        {
            if (_polling)
            {
                // The starting state is read before the timer runs, so an instrument already
                // present raises no DeviceArrived.
                _present = IsTigerPresent();
                _timer = new Timer();
                _timer.Interval = PollInterval;
                _timer.Tick += new EventHandler(Poll);
                _timer.Start();
            }
            else
            {
                _dock = new DockDevices();
                _dock.Refresh();
                // Subscribed after the first Refresh, so nothing that Refresh reports reaches
                // OnDockDeviceChange.
                _dock.DockDeviceChangeEvent += new DockDevices.HandleDockDeviceChangeEvent(OnDockDeviceChange);

                DeviceBroadcastInterface filter = new DeviceBroadcastInterface();
                filter.Size = Marshal.SizeOf(filter);
                filter.DeviceType = DBT_DEVTYP_DEVICEINTERFACE;
                IntPtr buffer = Marshal.AllocHGlobal(filter.Size);
                Marshal.StructureToPtr(filter, buffer, false);
                // A zero handle means registration failed; this is logged, and the detector
                // carries on without device-interface messages.
                if (RegisterDeviceNotification(form.Handle, buffer, DEVICE_NOTIFY_ALL_INTERFACE_CLASSES) == IntPtr.Zero)
                {
                    log.Error("RegisterDeviceNotification failed " + Marshal.GetLastWin32Error());
                }
                Marshal.FreeHGlobal(buffer);
            }
        }

        public bool IsTigerPresent()
        {
            if (_polling)
            {
                // A negative Ping result counts as absent; zero or above counts as present.
                return T1Dll.Ping() >= 0;
            }
            return _dock.Devices.Count > 0;
        }

        public void WndProc(ref Message m)
        {
            // _dock is null in polling mode, so device messages are ignored there.
            if (_dock != null && m.Msg == WM_DEVICECHANGE)
            {
                int change = m.WParam.ToInt32();
                if (change == DBT_DEVICEARRIVAL || change == DBT_DEVICEREMOVECOMPLETE)
                {
                    _dock.Refresh();
                }
            }
        }

        void Poll(object sender, EventArgs e)
        {
            bool present = IsTigerPresent();
            if (present != _present)
            {
                _present = present;
                // E.g. _present is false and Ping now returns 0: _present becomes true and
                // DeviceArrived fires once; later ticks that still see the instrument raise
                // nothing.
                Raise(present ? DeviceArrived : DeviceRemoved);
            }
        }

        void OnDockDeviceChange(DockChangeEventArgs args)
        {
            Raise(args.DockChange == DockChangeEventArgs.DockChangeType.arrived ? DeviceArrived : DeviceRemoved);
        }

        void Raise(DriveDetectorEventHandler handler)
        {
            if (handler != null)
            {
                handler(this, new DriveDetectorEventArgs());
            }
        }
    }
}
