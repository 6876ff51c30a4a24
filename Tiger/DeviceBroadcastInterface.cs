/*
 * Sequential, one-byte-packed Unicode layout lets this device-interface record be marshalled to
 * unmanaged memory; Name occupies a fixed 256-character inline buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace Tiger
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
    public class DeviceBroadcastInterface
    {
        public int Size;
        public int DeviceType;
        public int Reserved;
        public Guid ClassGuid;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Name;
    }
}
