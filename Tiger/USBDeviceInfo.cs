namespace Tiger
{
    /// <summary>
    /// One USB Plug and Play entity as listed by DockDevices; two entries are the same device
    /// when their DeviceID is the same.
    /// </summary>
    public class USBDeviceInfo
    {
        public USBDeviceInfo(string deviceID, string pnpDeviceID, string description, string status, uint configManagerErrorCode)
        {
            this.DeviceID = deviceID;
            this.PnpDeviceID = pnpDeviceID;
            this.Description = description;
            this.Status = status;
            this.ConfigManagerErrorCode = configManagerErrorCode;
        }

        public string DeviceID { get; private set; }
        public string PnpDeviceID { get; private set; }
        public string Description { get; private set; }
        public string Status { get; private set; }
        public uint ConfigManagerErrorCode { get; private set; }
        public string ClassGuid { get; set; }

        public override bool Equals(object obj)
        {
            USBDeviceInfo other = obj as USBDeviceInfo;
            return other != null && string.Equals(DeviceID, other.DeviceID);
        }

        public override int GetHashCode()
        {
            return DeviceID == null ? 0 : DeviceID.GetHashCode();
        }
    }
}
