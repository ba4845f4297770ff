/*
 * Mirrors the native HIDP_CAPS layout field for field, so it can be filled by the HID parser
 * through a pointer or reference; field order and sizes must not change.
 */
using System.Runtime.InteropServices;

namespace SolvaRia.Headsets.Headsets.HidWrapper.Interop.Structures
{
	/// <summary>
	/// HIDP_CAPS: the top-level collection's usage and report lengths.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal unsafe struct HidpCaps
	{
		public ushort Usage;
		public ushort UsagePage;
		public ushort InputReportByteLength;
		public ushort OutputReportByteLength;
		public ushort FeatureReportByteLength;
		/// <summary>
		/// Seventeen reserved ushorts keep the counts below at their native offsets; a fixed buffer
		/// is why the struct is unsafe.
		/// </summary>
		public fixed ushort Reserved[17];
		public ushort NumberLinkCollectionNodes;
		public ushort NumberInputButtonCaps;
		public ushort NumberInputValueCaps;
		public ushort NumberInputDataIndices;
		public ushort NumberOutputButtonCaps;
		public ushort NumberOutputValueCaps;
		public ushort NumberOutputDataIndices;
		public ushort NumberFeatureButtonCaps;
		public ushort NumberFeatureValueCaps;
		public ushort NumberFeatureDataIndices;
	}
}
