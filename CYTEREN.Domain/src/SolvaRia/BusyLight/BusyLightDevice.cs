// Stand-in for the USB busylight devices (Kuando) that the busylight library drives: there is no
// device here, so it only keeps and logs the mode it was last set to.
using NLog;
using SolvaRia.Utils.Utils;

namespace SolvaRia.BusyLight;

/// <summary>
/// The attached busylights; Mode is null while the lights are off.
/// </summary>
public class BusyLightDevice
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    public BusyLightMode? Mode { get; private set; }

    public void SetMode(BusyLightMode mode)
    {
        Logger.Debug($"Busylight mode: {mode}");
        Mode = mode;
    }

    public void TurnOff()
    {
        Logger.Debug("Busylight off");
        Mode = null;
    }
}
