using System;
using System.Runtime.InteropServices;

namespace SolvaRia.Headsets.Headsets.HidWrapper.Interop.Structures
{
	/// <summary>
	/// SP_DEVICE_INTERFACE_DATA: one device interface of a device information set.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct SpDeviceInterfaceData
	{
		public uint CbSize;
		public Guid InterfaceClassGuid;
		public uint Flags;
		public IntPtr Reserved;
	}
}
