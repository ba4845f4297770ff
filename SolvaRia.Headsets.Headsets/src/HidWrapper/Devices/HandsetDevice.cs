/*
 * Raises hangup and accept events by matching a lowercase hex string of a report's first three
 * bytes. Codes it does not match are ignored, and subclasses may handle some codes first.
 */
using System.Linq;

namespace SolvaRia.Headsets.Headsets.HidWrapper.Devices
{
    internal class HandsetDevice: HidDevice
    {
        protected HandsetDevice(string devicePath) : base(devicePath)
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

        /// <summary>
        /// A report that starts 02 03 00 becomes "020300" whatever follows. A report shorter than
        /// three bytes gives a shorter string that matches no case.
        /// </summary>
        protected override string ConvertInputReport(byte[] inputReport)
        {
            /* check only the first 3 bytes to remove some invalid inputs */
            inputReport = inputReport.Take(3).ToArray();
            
            return base.ConvertInputReport(inputReport);
        }
    }
}
