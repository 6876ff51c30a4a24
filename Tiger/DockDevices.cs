/*
 * Tracks the USB entries reported by Win32_PnPEntity whose DeviceID starts with USB and contains
 * VID_2178, and raises an event for each one that appears or disappears. Refresh builds a fresh
 * snapshot through GetUSBDevices, adds unseen records to the tracked list and raises arrived, then
 * removes records missing from the snapshot and raises departed. Membership uses List.Contains, so
 * it depends on how USBDeviceInfo defines Equals.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Management;

namespace Tiger
{
    public class DockChangeEventArgs
    {
        public enum DockChangeType { arrived, departed };

        public DockChangeType DockChange { get; set; }
        public USBDeviceInfo Device { get; set; }

        public DockChangeEventArgs(USBDeviceInfo dev, DockChangeType evt)
        {
            this.Device = dev;
            this.DockChange = evt;
        }
    }

    public class DockDevices
    {
        private readonly static ILog log = LogManager.GetLogger(typeof(DockDevices));
        /// <summary>
        /// Devices returns this same list instance, so callers see later changes and can modify it
        /// directly.
        /// </summary>
        private List<USBDeviceInfo> _devices;
        public List<USBDeviceInfo> Devices { get { return _devices; } }

        public delegate void HandleDockDeviceChangeEvent(DockChangeEventArgs args);
        public event HandleDockDeviceChangeEvent DockDeviceChangeEvent;

        /// <summary>
        /// Guards against re-entry, such as a handler calling Refresh during an event; the nested
        /// call returns at once and reports nothing.
        /// </summary>
        private bool _refreshing = false;

        public DockDevices()
        {
            _devices = new List<USBDeviceInfo>();
        }

        public void Refresh()
        {
            if (_refreshing)
                return;

            _refreshing = true;
            try
            {
                List<USBDeviceInfo> recDevices = GetUSBDevices();
                // check for arrivals
                foreach( USBDeviceInfo rec in recDevices)
                {
                    // Compared with Equals, so a record counts as new only when no equal record is
                    // already tracked.
                    if( !_devices.Contains( rec))
                    {
                        // arrival
                        _devices.Add( rec);
                        OnDockDeviceChange(new DockChangeEventArgs(rec, DockChangeEventArgs.DockChangeType.arrived));
                    }
                }
                // check for departures
                bool found = true;
                // Removing from _devices inside its own foreach would invalidate the enumerator,
                // so each pass removes one departed device, breaks, and rescans until a pass finds
                // none; two departures take three passes.
                while (found)
                {
                    found = false;
                    foreach (USBDeviceInfo dev in _devices)
                    {
                        if (!recDevices.Contains(dev))
                        {
                            // departure
                            _devices.Remove(dev);
                            OnDockDeviceChange(new DockChangeEventArgs(dev, DockChangeEventArgs.DockChangeType.departed));
                            found = true;
                            break;
                        }
                    }
                }
            }
            finally
            {
                // Reset even when GetUSBDevices or an event handler throws, so later Refreshes
                // still report changes.
                _refreshing = false;
            }
        }

        private List<USBDeviceInfo> GetUSBDevices()
        {
            List<USBDeviceInfo> devices = new List<USBDeviceInfo>();

            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * From Win32_PnPEntity"))
            using (ManagementObjectCollection collection = searcher.Get())
            {
                foreach (var device in collection)
                {
                    string devId = (string)device.GetPropertyValue("DeviceID");
                    // All other PnP entries, including non-USB ones from the same vendor ID, are
                    // skipped.
                    if (devId.StartsWith("USB") && devId.Contains("VID_2178"))
                    {
                        devices.Add(new USBDeviceInfo(
                                (string)device.GetPropertyValue("DeviceID"),
                                (string)device.GetPropertyValue("PNPDeviceID"),
                                (string)device.GetPropertyValue("Description"),
                                (string)device.GetPropertyValue("Status"),
                                (uint)device.GetPropertyValue("ConfigManagerErrorCode")
                                ) { ClassGuid = (string)device.GetPropertyValue("ClassGuid") });
                    }
                }
            }

            return devices;
        }

        /// <summary>
        /// Empties the list without raising departed events, so the next Refresh reports every
        /// matching device as arrived.
        /// </summary>
        public void Clear()
        {
            _devices.Clear();
        }

        private void OnDockDeviceChange(DockChangeEventArgs args)
        {
            // With no subscribers nothing happens; handlers run synchronously inside Refresh,
            // while re-entry is still blocked.
            if (DockDeviceChangeEvent != null)
                DockDeviceChangeEvent(args);
        }
    }
}
