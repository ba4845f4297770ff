using System.Collections.Generic;

namespace SolvaRia.Headsets.Headsets.HidWrapper
{
    /// <summary>
    /// Holds information about a supported device
    /// </summary>
    public struct SupportedDeviceInfo
    {
        /// <summary>
        /// Wrapper type for the device
        /// </summary>
        public System.Type deviceWrapperType;
        /// <summary>
        /// Vendor id for the device
        /// </summary>
        public ushort vendorId;
        /// <summary>
        /// List of product ids for the device
        /// </summary>
        public HashSet<ushort> productIds;
    }
}
