using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Win32.SafeHandles;
using NLog;
using SolvaRia.Headsets.Headsets.HidWrapper.Interop;
using SolvaRia.Headsets.Headsets.HidWrapper.Interop.Structures;
using SolvaRia.Utils.Utils;

namespace SolvaRia.Headsets.Headsets.HidWrapper.Devices
{
    /// <summary>
    /// Output commands go through the async queue one at a time, so writes never overlap. Input is
    /// read on a separate chain of background tasks.
    /// </summary>
    internal abstract class HidDevice : AsyncQueue<Func<Task>>
    {
        /// <summary>
        /// On data received event with received data as argument
        /// </summary>
        private delegate void DataReceived(byte[] receivedData);

        /// <summary>
        /// On input accepted button is pressed events
        /// </summary>
        public event EventHandler AcceptEventReceived;

        /// <summary>
        /// On input rejected button is pressed events
        /// </summary>
        public event EventHandler RejectEventReceived;
        
        /// <summary>
        /// On input hangup button is pressed events
        /// </summary>
        public event EventHandler HangupEventReceived;

        /// <summary>
        /// Flag for device connection status for this wrapper, not HID protocol connection status
        /// </summary>
        public bool DeviceConnected { get; private set; }

        /// <summary>
        /// Event for handling data received by HID device
        /// </summary>
        private event DataReceived OnDataReceived;

        /// <summary>
        /// Functions to process input, must be defined in descendant classes
        /// </summary>
        /// <param name="inputReport">The input report from the device to process</param>
        protected abstract void HandleInputReport(byte[] inputReport);

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private SafeFileHandle? _handleRead;
        private SafeFileHandle? _handleWrite;
        private FileStream? _streamReader;
        private FileStream? _streamWriter;
        private DeviceDetails _deviceDetails;
        private readonly string _devicePath;

        /// <summary>
        /// The order matters: the queue starts first so commands can be queued, then Connect may
        /// start reading. The handler is attached last, so a report that arrives before
        /// subscription is lost.
        /// </summary>
        protected HidDevice(string devicePath)
        {
            _devicePath = devicePath;
            BeginQueueing();
            // Connect never throws on failure. It leaves DeviceConnected false, and the caller
            // must check it.
            Connect();
            OnDataReceived += HandleInputReport;
        }
        
        /// <summary>
        /// Calls when an accepted button is pressed. 
        /// </summary>
        protected void SendAcceptReceived()
        {
            AcceptEventReceived?.Invoke(this, EventArgs.Empty);
        }
        
        /// <summary>
        /// Calls when an hangup button is pressed. 
        /// </summary>
        protected void SendHangupReceived()
        {
            HangupEventReceived?.Invoke(this, EventArgs.Empty);
        }
        
        /// <summary>
        /// Calls when an rejected button is pressed. 
        /// </summary>
        protected void SendRejectReceived()
        {
            RejectEventReceived?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sets hook on for device
        /// </summary>
        public virtual void SetHookOn()
        {
            // This message is two bytes long and is padded with zeros to the output report length
            // before writing.
            Enqueue((() => WriteOutputReportAsync(new byte[] { 0x02, 0x00 }, nameof(SetHookOn))));
        }

        /// <summary>
        /// Sets hook off for device
        /// </summary>
        public virtual void SetHookOff()
        {
            Enqueue(() => WriteOutputReportAsync(new byte[] { 0x02, 0x01 }, nameof(SetHookOff)));
        }

        public virtual void SetRinger()
        {
            Enqueue(() => WriteOutputReportAsync(new byte[] { 0x02, 0x04 }, nameof(SetRinger)));
        }

        /// <summary>
        /// Function for getting an output report..
        /// </summary>
        /// <param name="message">HID message information</param>
        /// <param name="info">String to append for logging</param>
        private async Task WriteOutputReportAsync(byte[] message, string info)
        {
            /* take care of multi-thread operation https://github.com/jabra/sample-hid/issues/10 */
            await Task.Run(() =>
            {
                // A message longer than the report is dropped with a log entry, never sent cut
                // short.
                if (message.Length > _deviceDetails.OutputReportByteLength) 
                {
                    _logger.Error($"Output report must not exceed {_deviceDetails.OutputReportByteLength} bytes");
                    return;
                }

                byte[] outputReport =
                    HidUtils.GetOutputReport(_deviceDetails.OutputReportByteLength, message);

                _logger.Trace(info);

                try
                {
                    // After Disconnect, or if no stream was ever made, the queued command is
                    // dropped without a word.
                    if (_streamWriter is not {CanWrite: true})
                        return;
                    _streamWriter.Write(outputReport, 0, _deviceDetails.OutputReportByteLength);
                }
                catch (Exception)
                {
                    _logger.Warn($"Could not write {_deviceDetails.OutputReportByteLength} bytes.");
                } 
            });
        }

        /// <summary>
        /// Function for converting a device message into readable hex string
        /// </summary>
        /// <param name="inputReport">The input report from the HID device</param>
        /// <returns>Hex string of message from HID device</returns>
        protected virtual string ConvertInputReport(byte[] inputReport)
        {
            // Each byte becomes two lowercase hex digits. For example, { 0x02, 0x0A } becomes
            // "020a".
            var hex = new System.Text.StringBuilder(inputReport.Length * 2);
            foreach (byte b in inputReport)
            {
                hex.AppendFormat("{0:x2}", b);
            }

            return hex.ToString();
        }

        /// <summary>
        /// Main function to connect to given HID device path
        /// </summary>
        private void Connect()
        {
            // Each step needs the one before it. Any failure leaves DeviceConnected false and
            // starts no reads.
            if (!CreateHandler())
            {
                return;
            }

            if (!CreateDeviceDetails())
            {
                return;
            }

            if (!CreateFileStreams())
            {
                return;
            }

            DeviceConnected = true;
            // The read loop is started without being awaited. It runs until a read throws.
            Task.Run(ReadAsync);
        }

        /// <summary>
        /// Function to create the HID device handler for R/W operations
        /// </summary>
        /// <returns>True if handler was successfully created, else false</returns>
        private bool CreateHandler()
        {
            try
            {
                // Open the read handle to the device using the path
                _handleRead = InteropUtils.CreateFile(
                    _devicePath,
                    0x80000000, // GENERIC_READ
                    3, // FILE_SHARE_READ | FILE_SHARE_WRITE
                    IntPtr.Zero,
                    3, // OPEN_EXISTING
                    0x40000000, // FILE_FLAG_OVERLAPPED
                    IntPtr.Zero);

                // Open the WRITE handle to the device using the path
                _handleWrite = InteropUtils.CreateFile(
                    _devicePath,
                    0x40000000, // GENERIC_WRITE
                    3, // FILE_SHARE_READ | FILE_SHARE_WRITE
                    IntPtr.Zero,
                    3, // OPEN_EXISTING
                    0x40000000, // FILE_FLAG_OVERLAPPED
                    IntPtr.Zero);
            }
            catch (Exception e)
            {
                _logger.Error(e);
                return false;
            }

            // Both handles must be valid. A handle from this call may still be open when returning
            // false, and Dispose closes it.
            if (_handleRead.IsInvalid || _handleWrite.IsInvalid)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Function to create the HID device details
        /// </summary>
        /// <returns>True if device details was successfully created, else false</returns>
        private bool CreateDeviceDetails()
        {
            try
            {
                /* Get HID caps and attributes, also device details */
                if (_handleRead == null) return false;
                
                // If this call fails, preParsedData stays zero and the capabilities remain zero.
                // That gives zero report lengths and then a failure when the streams are created.
                IntPtr preParsedData = 0;
                InteropUtils.HidD_GetPreparsedData(_handleRead, ref preParsedData);
                
                HidpCaps deviceCapabilities = new HidpCaps();
                InteropUtils.HidP_GetCaps(preParsedData, ref deviceCapabilities);
                
                HiddAttributes deviceAttributes = new HiddAttributes();
                InteropUtils.HidD_GetAttributes(_handleRead, ref deviceAttributes);
                
                IntPtr ptrBuffer = HidUtils.AllocateMemory();
                string? productName = HidUtils.GetProductName(_handleRead, ptrBuffer);
                string? serialNumber = HidUtils.GetSerialNumber(_handleRead, ptrBuffer);
                string? manufacturer = HidUtils.GetManufacturer(_handleRead, ptrBuffer);

                HidUtils.FreeMemory(ptrBuffer);
                InteropUtils.HidD_FreePreparsedData(ref preParsedData);
                
                /* Invalidate handle if handle is fault */
                if (_handleRead.IsInvalid)
                {
                    return false;
                }
                
                DeviceDetails? deviceDetails = HidUtils.ConvertToDeviceDetails(_devicePath,
                    manufacturer, productName, serialNumber, deviceAttributes, deviceCapabilities);
                
                if (deviceDetails == null)
                {
                    return false;
                }

                // From here on, the report lengths set the read buffer size and the write size.
                _deviceDetails = deviceDetails.Value;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Function to create the HID device streams
        /// </summary>
        /// <returns>True if streams successfully created, else false</returns>
        private bool CreateFileStreams()
        {
            try
            {
                if (_handleRead == null) return false;
                if (_handleWrite == null) return false;
                
                // The buffer sizes follow the device's report lengths, because reads and writes
                // move whole reports.
                _streamReader = new FileStream(_handleRead, FileAccess.Read, 
                    _deviceDetails.InputReportByteLength, true);
                _streamWriter = new FileStream(_handleWrite, FileAccess.Write, 
                    _deviceDetails.OutputReportByteLength, true); 
            }
            catch (Exception e)
            {
                _logger.Error(e);
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Function for doing a recursive read data received from HID device
        /// </summary>
        /// <returns></returns>
        private async Task ReadAsync()
        {
            if (_streamReader == null) return;
            // This makes one read. Each later read is started from SendReceivedData.
            _streamReader = await ReceiveDataAsync(_streamReader, _deviceDetails.InputReportByteLength);
        }

        /// <summary>
        /// Function receive data received from HID device as a task
        /// </summary>
        /// <param name="fileStream">Stream reader of the device</param>
        /// <param name="bufferLength">Length of data buffer</param>
        /// <returns></returns>
        private async Task<FileStream> ReceiveDataAsync(FileStream fileStream, int bufferLength)
        {
            try
            {
                // Receive data from HID device asynchronously,
                // Blocks here until data is received, hence the task
                var receivedData = new byte[bufferLength];
                // The byte count is ignored, so a short read is still handled as a full buffer.
                await fileStream.ReadAsync(receivedData, 0, bufferLength);
                SendReceivedData(fileStream, receivedData);
            }
            catch (Exception e)
            {
                // A read exception ends the read chain for good; no further reads are started,
                // and the device is marked as no longer connected.
                _logger.Error(e);
                DeviceConnected = false;
            }
            return fileStream;
        }

        /// <summary>
        /// Function for sending and processing the received data and recursively call
        /// read async function to receive more data
        /// </summary>
        /// <param name="fileStream">Stream reader of the device</param>
        /// <param name="receivedData">Data received from HID device</param>
        private void SendReceivedData(FileStream fileStream, byte[] receivedData)
        {
            // Handlers run on the read task. If a handler throws, the exception is logged and
            // reading goes on.
            try
            {
                OnDataReceived?.Invoke(receivedData);
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
            // The next read uses the same buffer length and runs on a fresh task, so the stack
            // never grows.
            Task.Run(() => ReceiveDataAsync(fileStream, receivedData.Length));
        }
        
        /// <summary>
        /// Disconnects from the HID device
        /// </summary>
        private void Disconnect()
        {
            // Closing the streams makes any pending read throw, and that ends the read chain.
            _streamReader?.Close();
            _streamWriter?.Close();
            
            if (_handleRead is {IsInvalid: false})
            {
                _handleRead.Close();
            }

            if (_handleWrite is {IsInvalid: false})
            {
                _handleWrite.Close();
            }

            DeviceConnected = false;
            // Unsubscribing stops reports that arrive later from raising events.
            OnDataReceived -= HandleInputReport;
        }

        /// <inheritdoc />
        protected override async Task HandleQueuedObjectAsync(Func<Task> queuedObject)
        {
            await queuedObject();
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            // Streams and handles are closed before the base queue is disposed.
            Disconnect();
            base.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
