namespace SolvaRia.Headsets.Headsets.HidWrapper.Interop.Structures
{
	/// <summary>
	/// What the device search learns about one HID device.
	/// </summary>
	internal struct DeviceDetails
	{
		public string DevicePath;
		public string? Manufacturer;
		public string? Product;
		public string? SerialNumber;
		public ushort Vid;
		public ushort Pid;
		public ushort VersionNumber;
		public int InputReportByteLength;
		public int OutputReportByteLength;
	}
}
