/*
 * Raises hangup and accept events like HandsetDevice, but hex-encodes the whole report. Only a
 * report of exactly three bytes can match a case, and any other code is ignored.
 */
namespace SolvaRia.Headsets.Headsets.HidWrapper.Devices
{
    internal class HeadsetDevice: HidDevice
    {
        protected HeadsetDevice(string devicePath) : base(devicePath)
        {

        }
        
        /// <inheritdoc />
        protected override void HandleInputReport(byte[] inputReport)
        {
            string receivedMessage = ConvertInputReport(inputReport);
            switch (receivedMessage)
            {
                case "020000":
                    SendHangupReceived();
                    return;
                case "020300":
                    SendAcceptReceived();
                    break;
            }
        }
    }
}
