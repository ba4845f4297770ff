using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NLog;
using SolvaRia.Headsets.Headsets.HidWrapper.Devices;
using SolvaRia.Headsets.Headsets.HidWrapper.Interop;
using SolvaRia.Headsets.Headsets.HidWrapper.Interop.Structures;


namespace SolvaRia.Headsets.Headsets.HidWrapper
{
    /// <summary>
    /// Class for utilities concerned with handling the HID protocol
    /// </summary>
    public static class HidUtils
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Size of the buffer used for reading device strings
        /// </summary>
        private const int DeviceInfoSizeInBytes = 126;

        /// <summary>
        /// List of supported HID devices
        /// </summary>
        private static readonly List<SupportedDeviceInfo> SupportedDevices = new List<SupportedDeviceInfo>
        {
            new SupportedDeviceInfo
            {
                // Only one device type is listed, so its vendor id and product id must both match
                // before a wrapper is built.
                deviceWrapperType = typeof(GigaSetDevice),
                vendorId = 0x1E85,
                productIds = new HashSet<ushort> { 0x111D }
            }
        };

        /// <summary>
        /// Device paths of unsupported devices that are skipped on later searches
        /// </summary>
        private static readonly HashSet<string> IgnoreList = new HashSet<string>();
        
        /// <summary>
        /// Function to search for supported HID devices
        /// </summary>
        /// <returns>List of supported HID devices found</returns>
        internal static List<HidDevice> SearchSupportedHidDevices()
        {
            Logger.Trace("");
            List<HidDevice> hidDevices = new List<HidDevice>();
            try
            {
                // The ignore list is shared across calls, so a path rejected once is skipped for
                // the rest of the process.
                IEnumerable<DeviceDetails> connectedDevices = GetConnectedDevices(IgnoreList);
                
                foreach (DeviceDetails connectedDevice in connectedDevices)
                {
                    // Stays null when no entry matches, and the device path then joins the ignore
                    // list.
                    Type deviceWrapperType = null;
                    
                    // Checking for supported HID device
                    foreach (SupportedDeviceInfo supportedDevice in SupportedDevices)
                    {
                        // if found in supported device list,
                        // Save the wrapper type for use after the loop
                        if (supportedDevice.vendorId == connectedDevice.Vid && 
                            supportedDevice.productIds.Contains(connectedDevice.Pid))
                        {
                            // Matching does not stop at the first hit; if two entries share a
                            // vendor and product id, the later one wins.
                            deviceWrapperType = supportedDevice.deviceWrapperType;
                        }
                    }
                    
                    // if supportedDevice is not found, next;
                    if (deviceWrapperType == null)
                    {
                        // Only unsupported paths are ignored. A supported device that fails to
                        // connect is tried again on the next search.
                        IgnoreList.Add(connectedDevice.DevicePath);
                        continue;
                    }

                    Logger.Info("Found supported HID device: " + connectedDevice.Product);
                    // Checking for read/write device
                    HandsetDevice? hidDevice = (HandsetDevice?)Activator
                        .CreateInstance(deviceWrapperType, connectedDevice.DevicePath);
                    // The null-conditional gives null rather than false when the instance is null,
                    // so a null wrapper falls through to the check below and is never added.
                    if (hidDevice?.DeviceConnected == false)
                    {
                        Logger.Error("Device can not be connected");
                        // Dispose closes any handles the constructor opened and stops the
                        // wrapper's queue.
                        hidDevice?.Dispose();
                        continue;
                    }

                    if (hidDevice != null)
                    {
                        hidDevices.Add(hidDevice);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure ends the whole search, but the devices found so far are still
                // returned.
                Logger.Error(e);
            }
            return hidDevices;
        }

        /// <summary>
        /// Function for allocating memory required to get some
        /// of the HID device details as an IntPtr
        /// </summary>
        /// <returns>IntPtr to the unmanaged memory location</returns>
        internal static IntPtr AllocateMemory()
        {
            // The buffer holds 126 bytes. The caller owns it and must release it with FreeMemory.
            return Marshal.AllocHGlobal(DeviceInfoSizeInBytes);
        }

        /// <summary>
        /// Function to deallocate memory allocated for HID device details..
        /// </summary>
        /// <param name="buffer">IntPtr to the unmanaged memory location</param>
        internal static void FreeMemory(IntPtr buffer)
        {
            Marshal.FreeHGlobal(buffer);
        }

        /// <summary>
        /// Function for getting the Product String..
        /// </summary>
        /// <param name="hidHandle">Safe handler to HID device</param>
        /// <param name="deviceDetailBuffer">Handler to allocated memory</param>
        /// <returns>Product name</returns>
        internal static string? GetProductName(Microsoft.Win32.SafeHandles.SafeFileHandle hidHandle, IntPtr deviceDetailBuffer)
        {
            // Retrieve the device details from Windows over the top of the HID protocol by
            // passing in the newly created handle, a statically defined long and a buffer.

            // The protocol uses strings for retrieving/setting device data.
            InteropUtils.HidD_GetProductString(hidHandle, deviceDetailBuffer, DeviceInfoSizeInBytes);
            // The same buffer is reused for each string and read as a null-terminated string. If
            // the HID call fails, this reads whatever the buffer already held.
            return (Marshal.PtrToStringAuto(deviceDetailBuffer));
        }
        
        /// <summary>
        /// Function for getting the Serial Number String..
        /// </summary>
        /// <param name="hidHandle">Safe handler to HID device</param>
        /// <param name="deviceDetailBuffer">Handler to allocated memory</param>
        /// <returns>Serial number</returns>
        internal static string? GetSerialNumber(Microsoft.Win32.SafeHandles.SafeFileHandle hidHandle, IntPtr deviceDetailBuffer)
        {
            // Retrieve the device details from Windows over the top of the HID protocol by
            // passing in the newly created handle, a statically defined long and a buffer.

            // The protocol uses strings for retrieving/setting device data.
            InteropUtils.HidD_GetSerialNumberString(hidHandle, deviceDetailBuffer, DeviceInfoSizeInBytes);
            return (Marshal.PtrToStringAuto(deviceDetailBuffer));
        }
        
        /// <summary>
        /// Function for getting the Manufacturer String..
        /// </summary>
        /// <param name="hidHandle">Safe handler to HID device</param>
        /// <param name="deviceDetailBuffer">Handler to allocated memory</param>
        /// <returns>Manufacturer name</returns>
        internal static string? GetManufacturer(Microsoft.Win32.SafeHandles.SafeFileHandle hidHandle, IntPtr deviceDetailBuffer)
        {
            // Retrieve the device details from Windows over the top of the HID protocol by
            // passing in the newly created handle, a statically defined long and a buffer.

            // The protocol uses strings for retrieving/setting device data.
            InteropUtils.HidD_GetManufacturerString(hidHandle, deviceDetailBuffer, DeviceInfoSizeInBytes);
            return (Marshal.PtrToStringAuto(deviceDetailBuffer));
        }

        /// <summary>
        /// Function to get HID output report 
        /// </summary>
        /// <param name="outputReportByteLength">Output report byte length of HID device</param>
        /// <param name="messageData">Message data to send to HID device</param>
        /// <returns></returns>
        internal static byte[] GetOutputReport(int outputReportByteLength, byte[] messageData)
        {
            // The report is padded with zeros or truncated to the device's output length. For
            // example, a length of 9 and message { 0x02, 0x01 } give 02 01 followed by seven zero
            // bytes.
            byte[] outputReport = new byte[outputReportByteLength];
            int length = messageData.Length;
            for (uint i = 0; i < outputReportByteLength; i++)
            {
                if (i >= length) break;
                outputReport[i] = messageData[i];
            }
            return outputReport;
        }

        /// <summary>
        /// Function to convert given input values into a devices details object
        /// </summary>
        /// <param name="devicePath">Path of the HID device</param>
        /// <param name="manufacturer">Manufacturer of HID device</param>
        /// <param name="productName">Product name of HID device</param>
        /// <param name="serialNumber">Serial number of HID device</param>
        /// <param name="hiddAttributes">HID Attributes of HID device</param>
        /// <param name="hidpCaps">HIDP Caps of HID device</param>
        /// <returns></returns>
        internal static DeviceDetails? ConvertToDeviceDetails(string devicePath, string? manufacturer, string? productName, 
            string? serialNumber, HiddAttributes hiddAttributes, HidpCaps hidpCaps)
        {
            try
            {
                // The casts to ushort keep only the low 16 bits of each attribute.
                return new DeviceDetails
                {
                    DevicePath = devicePath,
                    Manufacturer = manufacturer,
                    Product = productName,
                    Pid = (ushort)hiddAttributes.ProductId,
                    Vid = (ushort)hiddAttributes.VendorId,
                    VersionNumber = (ushort)hiddAttributes.VersionNumber,
                    InputReportByteLength = hidpCaps.InputReportByteLength,
                    OutputReportByteLength = hidpCaps.OutputReportByteLength,
                    SerialNumber = serialNumber
                };
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
            // Null tells the caller to skip the device, not to abort the search.
            return null;
        }

        // ------------------------------------------
        //    Private functions ported from 
        //    https://github.com/jabra/sample-hid/
        // ------------------------------------------

        /// <summary>
        /// Function to get the HID device details for all connected devices
        /// Function ported from https://github.com/jabra/sample-hid/blob/master/hid_headset_app/hid-wrapper/DevicesUtils.cs
        /// </summary>
        /// <param name="devicePathIgnoreList">A list of device paths that should be ignored</param>
        /// <returns>Enumerable of found connected device details</returns>
        private static IEnumerable<DeviceDetails> GetConnectedDevices(HashSet<string> devicePathIgnoreList)
        {
            List<DeviceDetails> connectedDevices = new List<DeviceDetails>();

            // First thing to do, is to retrieve the interface for the HID device
            SpDeviceInfoData deviceInfoData = new SpDeviceInfoData();
            SpDeviceInterfaceData interfaceData = new SpDeviceInterfaceData();
            SpDeviceInterfaceDetailData interfaceDetailData = new SpDeviceInterfaceDetailData();
            // HidD_GetHidGuid fills in this empty Guid with the HID interface class.
            Guid guid = new Guid();
            int i = 0;
            int informationNeeded = 0;

            // Get the HID GUID.
            InteropUtils.HidD_GetHidGuid(ref guid);

            // Set the sizes of the interface structures..
            deviceInfoData.CbSize = (uint)Marshal.SizeOf(deviceInfoData);
            interfaceData.CbSize = (uint)Marshal.SizeOf(interfaceData);

            // The info set holds only present devices that expose the HID interface. It must be
            // freed by SetupDiDestroyDeviceInfoList at the end.
            IntPtr hidHandle = InteropUtils.SetupDiGetClassDevs(ref guid, IntPtr.Zero, IntPtr.Zero,
                0x02 | 0x10 /* DIGCF_PRESENT | DIGCF_DEVICEINTERFACE */);

            switch (IntPtr.Size)
            {
                // 32 bit systems.
                case 4:
                    // SetupAPI expects CbSize to be the fixed header size, not the size of the
                    // managed struct. That size depends on pointer width: 4 plus one character on
                    // 32-bit, 8 on 64-bit.
                    interfaceDetailData.CbSize = 4 + Marshal.SystemDefaultCharSize;
                    break;
                // 64 bit systems.
                case 8:
                    interfaceDetailData.CbSize = 8;
                    break;
            }

            // The index goes up on every call, even failed ones. The loop stops only when the last
            // error is 259, which means no more interfaces. Any other error keeps it going, with
            // informationNeeded non-zero, so that index is skipped.
            while (InteropUtils.SetupDiEnumDeviceInterfaces(
                       hidHandle,
                       IntPtr.Zero,
                       ref guid,
                       (uint)i++,
                       ref interfaceData) ||
                   (informationNeeded = Marshal.GetLastWin32Error()) != 259 /* ERROR_NO_MORE_ITEMS */)
            {
                // Zero means the enumerate call succeeded, or its last error was cleared. A
                // failure with another error code leaves this non-zero, so the entry is skipped.
                if (informationNeeded == 0)
                {
                    int requiredSize = 0;
                     
                    // The caller supplies a fixed output size of 256, so requiredSize is not used
                    // to grow the buffer.
                    InteropUtils.SetupDiGetDeviceInterfaceDetail(
                        hidHandle,
                        ref interfaceData,
                        ref interfaceDetailData,
                        256,
                        ref requiredSize,
                        ref deviceInfoData);

                    // Only proceed with the part of code below if the device path is not on the ignore list
                    if (devicePathIgnoreList.Contains(interfaceDetailData.DevicePath)) continue;

                    // Open the read handle to the device using the path
                    Microsoft.Win32.SafeHandles.SafeFileHandle? hidHandle_Read = InteropUtils.CreateFile(
                        interfaceDetailData.DevicePath,
                        0xC0000000, /*GenericRead | GenericWrite*/
                        3, /*FileShareRead | FileShareWrite*/
                        IntPtr.Zero,
                        3, /*OpenExisting*/
                        0,
                        IntPtr.Zero);

                    // Get the pre-parsed data..            
                    if (!GetPreparsedData(hidHandle_Read, out IntPtr preParsedData))
                    {
                        // A device that gives no preparsed data is skipped on this search but not
                        // ignored, so it is tried again next time.
                        continue;
                    }

                    HidpCaps deviceCapabilities = new HidpCaps();

                    // With the acquired handle, get the capabilities of the device..
                    InteropUtils.HidP_GetCaps(preParsedData, ref deviceCapabilities);

                    // Test if read/write device
                    if (!IsReadWriteDevice(ref deviceCapabilities))
                    {
                        // Preparsed data must be freed on every path once it was obtained; this
                        // handles the early exit.
                        InteropUtils.HidD_FreePreparsedData(ref preParsedData);
                        continue;
                    }
                    
                    HiddAttributes deviceAttributes = new HiddAttributes();

                    // Get the attributes of the HID device
                    InteropUtils.HidD_GetAttributes(hidHandle_Read, ref deviceAttributes);
                    
                    // Get string properties from HID device..
                    IntPtr ptrBuffer = AllocateMemory();
                    // All three strings share one buffer, so each must be copied out before the
                    // next call overwrites it.
                    string? productName = GetProductName(hidHandle_Read, ptrBuffer);
                    string? serialNumber = GetSerialNumber(hidHandle_Read, ptrBuffer);
                    string? manufacturer = GetManufacturer(hidHandle_Read, ptrBuffer);
                    
                    // Deallocate memory..
                    FreeMemory(ptrBuffer);

                    // Freed only after HidP_GetCaps, because the capabilities are read from this
                    // data.
                    InteropUtils.HidD_FreePreparsedData(ref preParsedData);
                    
                    // Build the device details..
                    DeviceDetails? deviceDetails = ConvertToDeviceDetails(interfaceDetailData.DevicePath,
                        manufacturer, productName, serialNumber, deviceAttributes, deviceCapabilities);

                    if (deviceDetails == null)
                    {
                        Logger.Error("Failed to create device details.");
                        continue;
                    }
                    
                    connectedDevices.Add(deviceDetails.Value);
                }
            }

            // This runs only after the enumeration loop ends.
            InteropUtils.SetupDiDestroyDeviceInfoList(hidHandle);
            return connectedDevices;
        }
        
        /// <summary>
        ///   Function to get the pre-parsed data..
        /// </summary>
        /// <param name="hidHandle">Safe handler for getting value from SafeFileHandle</param>
        /// <param name="preParsedData">Out parameter to fill in which contains the pre-parsed data</param>
        /// <returns></returns>
        private static bool GetPreparsedData(Microsoft.Win32.SafeHandles.SafeFileHandle? hidHandle, out IntPtr preParsedData)
        {
            // The value is zero when the call fails.
            preParsedData = 0;

            // Attempt to retrieve the pre-parsed data from the device.
            // The API retrieves a handle to the buffer containing this opaque data structure.
            return (InteropUtils.HidD_GetPreparsedData(hidHandle, ref preParsedData));
        }
        
        
        /// <summary>
        /// Function to test if the HID device has input and output report bytes..
        /// If we got this far, the device is an attached(True) HID device.
        /// </summary>
        /// <param name="hidpCaps"></param>
        /// <returns></returns>
        private static bool IsReadWriteDevice(ref HidpCaps hidpCaps)
        {
            // A device is usable only if it has both an input and an output report. A zero in
            // either length rules it out.
            return hidpCaps.InputReportByteLength != 0 && hidpCaps.OutputReportByteLength != 0;
        }
        
    }
}
