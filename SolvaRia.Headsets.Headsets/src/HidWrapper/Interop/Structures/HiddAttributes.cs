using System.Runtime.InteropServices;

namespace SolvaRia.Headsets.Headsets.HidWrapper.Interop.Structures
{
	/// <summary>
	/// HIDD_ATTRIBUTES: vendor, product and version of a HID device.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct HiddAttributes
	{
		public int Size;
		public ushort VendorId;
		public ushort ProductId;
		public ushort VersionNumber;
	}
}
