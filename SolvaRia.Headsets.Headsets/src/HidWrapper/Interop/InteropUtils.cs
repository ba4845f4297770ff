/*
 * Declares the native calls by which a headset is found and opened: the setup API walks the HID
 * interface class, CreateFile opens a device path, and the hid.dll calls read its capabilities,
 * attributes and strings. Failures show in the return values rather than as exceptions.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using SolvaRia.Headsets.Headsets.HidWrapper.Interop.Structures;

namespace SolvaRia.Headsets.Headsets.HidWrapper.Interop
{
	/// <summary>
	/// The Windows HID (hid.dll), setup API (setupapi.dll) and file (kernel32.dll) functions that
	/// the HID device search and the device wrappers call.
	/// </summary>
	internal static class InteropUtils
	{
		/// <summary>
		/// Fills in the interface class GUID of HID devices, which the setup API calls below take.
		/// </summary>
		[DllImport("hid.dll")]
		internal static extern void HidD_GetHidGuid(ref Guid hidGuid);

		/// <summary>
		/// U1 matches the one-byte BOOLEAN that hid.dll returns, and SetLastError keeps the Windows
		/// error for Marshal.GetLastWin32Error after a false result.
		/// </summary>
		[DllImport("hid.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static extern bool HidD_GetPreparsedData(SafeFileHandle? hidDeviceObject, ref IntPtr preparsedData);

		/// <summary>
		/// The native name is bound to a private method so that the wrapper below can keep the same
		/// name.
		/// </summary>
		[DllImport("hid.dll", EntryPoint = "HidD_FreePreparsedData")]
		[return: MarshalAs(UnmanagedType.U1)]
		private static extern bool HidD_FreePreparsedDataNative(IntPtr preparsedData);

		/// <summary>
		/// Frees the buffer that HidD_GetPreparsedData handed out and clears the caller's pointer.
		/// </summary>
		internal static bool HidD_FreePreparsedData(ref IntPtr preparsedData)
		{
			var freed = HidD_FreePreparsedDataNative(preparsedData);
			// Cleared even when freeing failed, so the caller's variable no longer holds the old
			// address.
			preparsedData = IntPtr.Zero;
			return freed;
		}

		[DllImport("hid.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static extern bool HidD_GetAttributes(SafeFileHandle? hidDeviceObject, ref HiddAttributes attributes);

		/// <summary>
		/// The caller supplies the buffer and its length in bytes, and the string comes back as
		/// UTF-16; the serial number and manufacturer calls below work the same way.
		/// </summary>
		[DllImport("hid.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static extern bool HidD_GetProductString(SafeFileHandle? hidDeviceObject, IntPtr buffer, int bufferLength);

		[DllImport("hid.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static extern bool HidD_GetSerialNumberString(SafeFileHandle? hidDeviceObject, IntPtr buffer, int bufferLength);

		[DllImport("hid.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static extern bool HidD_GetManufacturerString(SafeFileHandle? hidDeviceObject, IntPtr buffer, int bufferLength);

		/// <summary>
		/// Returns an NTSTATUS; HIDP_STATUS_SUCCESS is 0x00110000.
		/// </summary>
		[DllImport("hid.dll")]
		internal static extern int HidP_GetCaps(IntPtr preparsedData, ref HidpCaps capabilities);

		/// <summary>
		/// The returned device information set stays allocated until SetupDiDestroyDeviceInfoList
		/// releases it.
		/// </summary>
		[DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern IntPtr SetupDiGetClassDevs(ref Guid classGuid, IntPtr enumerator, IntPtr hwndParent, uint flags);

		/// <summary>
		/// Called with memberIndex 0, 1, 2 and so on; a false result with ERROR_NO_MORE_ITEMS ends
		/// the enumeration.
		/// </summary>
		[DllImport("setupapi.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		internal static extern bool SetupDiEnumDeviceInterfaces(IntPtr deviceInfoSet, IntPtr deviceInfoData, ref Guid interfaceClassGuid, uint memberIndex, ref SpDeviceInterfaceData deviceInterfaceData);

		/// <summary>
		/// Bool here is the four-byte Win32 BOOL, unlike the one-byte results of the hid.dll calls.
		/// </summary>
		[DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		internal static extern bool SetupDiGetDeviceInterfaceDetail(IntPtr deviceInfoSet, ref SpDeviceInterfaceData deviceInterfaceData, ref SpDeviceInterfaceDetailData deviceInterfaceDetailData, int deviceInterfaceDetailDataSize, ref int requiredSize, ref SpDeviceInfoData deviceInfoData);

		[DllImport("setupapi.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		internal static extern bool SetupDiDestroyDeviceInfoList(IntPtr deviceInfoSet);

		/// <summary>
		/// Returns an invalid SafeFileHandle on failure instead of throwing, which is why
		/// HidDevice.CreateHandler tests IsInvalid on both handles.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, EntryPoint = "CreateFileW", SetLastError = true)]
		internal static extern SafeFileHandle CreateFile(string fileName, uint desiredAccess, uint shareMode, IntPtr securityAttributes, uint creationDisposition, uint flagsAndAttributes, IntPtr templateFile);
	}
}
