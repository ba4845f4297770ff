using System;
using System.Runtime.InteropServices;

namespace SolvaRia.Headsets.Headsets.HidWrapper.Interop.Structures
{
	/// <summary>
	/// SP_DEVINFO_DATA: one device of a device information set.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct SpDeviceInfoData
	{
		public uint CbSize;
		public Guid ClassGuid;
		public uint DevInst;
		public IntPtr Reserved;
	}
}
