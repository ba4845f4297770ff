/*
 * Raises the reject event for one code and ignores another. Every other code falls back to the
 * handset mapping. The public constructor lets HidUtils build it through Activator.CreateInstance
 * from a device path.
 */
namespace SolvaRia.Headsets.Headsets.HidWrapper.Devices
{
    internal class GigaSetDevice: HandsetDevice
    {
        public GigaSetDevice(string devicePath) : base(devicePath)
        {

        }

        protected override void HandleInputReport(byte[] inputReport)
        {
            // Uses HandsetDevice's conversion, so only the first three bytes count: 02 80 00 gives
            // "028000".
            var result = ConvertInputReport(inputReport);
            switch (result)
            {
                case "028000":
                    SendRejectReceived();
                    break;
                case "028900":
                    //no needed action here
                    break;
                default:
                    base.HandleInputReport(inputReport);
                    break;
            }
        }
    }
}
