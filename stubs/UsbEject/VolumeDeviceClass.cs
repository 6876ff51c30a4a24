// Stand-in for the Windows-only UsbEject library (SetupAPI volume enumeration): lists this
// machine's mounted block-device volumes from /proc/mounts; removable ones count as USB.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace UsbEject.Library
{
    public class VolumeDeviceClass
    {
        private readonly List<Volume> _devices = new List<Volume>();

        public VolumeDeviceClass()
        {
            if (!File.Exists("/proc/mounts"))
                return;

            foreach (string line in File.ReadAllLines("/proc/mounts"))
            {
                string[] parts = line.Split(' ');
                if (parts.Length < 2 || !parts[0].StartsWith("/dev/"))
                    continue;
                _devices.Add(new Volume(parts[0], Unescape(parts[1])));
            }
        }

        /// <summary>
        /// Mounted volumes in /proc/mounts order.
        /// </summary>
        public List<Volume> Devices
        {
            get { return _devices; }
        }

        // /proc/mounts writes a space in a path as \040 (octal).
        private static string Unescape(string path)
        {
            return Regex.Replace(path, @"\\([0-7]{3})", m => ((char)Convert.ToInt32(m.Groups[1].Value, 8)).ToString());
        }
    }

    public class Volume
    {
        private readonly string _device;

        public Volume(string device, string mountPoint)
        {
            _device = device;
            LogicalDrive = mountPoint;
        }

        /// <summary>
        /// Where the volume is mounted.
        /// </summary>
        public string LogicalDrive { get; private set; }

        /// <summary>
        /// True for a removable disk (sysfs removable flag) or a volume the desktop mounted under
        /// /media or /run/media, as it does for memory sticks.
        /// </summary>
        public bool IsUsb
        {
            get
            {
                if (LogicalDrive.StartsWith("/media/") || LogicalDrive.StartsWith("/run/media/"))
                    return true;

                // /dev/sdb1 -> /sys/class/block/sdb; /dev/mmcblk0p1 -> /sys/class/block/mmcblk0
                string name = Path.GetFileName(_device);
                string disk = Regex.Replace(name, @"(?<=\d)p\d+$|(?<=[a-z])\d+$", "");
                string flag = Path.Combine("/sys/class/block", Path.Combine(disk, "removable"));
                try
                {
                    return File.Exists(flag) && File.ReadAllText(flag).Trim() == "1";
                }
                catch (IOException)
                {
                    return false;
                }
            }
        }
    }
}
