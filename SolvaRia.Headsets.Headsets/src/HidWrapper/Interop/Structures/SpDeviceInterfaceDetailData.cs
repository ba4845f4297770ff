using System.Runtime.InteropServices;

namespace SolvaRia.Headsets.Headsets.HidWrapper.Interop.Structures
{
	/// <summary>
	/// SP_DEVICE_INTERFACE_DETAIL_DATA: the device path of an interface. CbSize is the size of the
	/// fixed header, not of this managed struct; the caller sets it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	internal struct SpDeviceInterfaceDetailData
	{
		public int CbSize;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public string DevicePath;
	}
}
