/*
 * Registers once, from the static constructor, for Windows suspend and resume notifications and
 * forwards each notification type to the static PowerEvent. The constructor runs on the first use
 * of any static member, such as a subscription to PowerEvent, so registration is done before a
 * handler can be attached. Known types are logged by name before subscribers are called.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using NLog;
using CYTEREN.Utils;
using SolvaRia.Utils.Utils;

namespace CYTEREN.UI.Utils;

using Constants = SolvaRia.Utils.Utils.Constants;

public static class PowerStateDetector
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass(null);

    private static IntPtr _registrationHandle = IntPtr.Zero;

    /// <summary>
    /// Kept in a static field so the recipient structure and its callback delegate stay alive for
    /// as long as the registration.
    /// </summary>
    private static NativeUtils.DeviceNotifySubscribeParameters _recipient;


    static PowerStateDetector()
    {
        RegisterPowerNotifications();
    }



    private static void RegisterPowerNotifications()
    {
        _recipient = new NativeUtils.DeviceNotifySubscribeParameters()
        {
            Callback = DeviceNotifyCallback,
            Context = IntPtr.Zero
        };


        var result = NativeUtils.PowerRegisterSuspendResumeNotification(NativeUtils.DeviceNotifyCallback, ref _recipient,
            ref _registrationHandle);

        if (result == Constants.ErrorSuccess)
        {
            Logger.Trace("Registered power state notifications");
        }
        else
        {
            Logger.Error(
                $"Registering power status notifications failed with error {Marshal.GetLastWin32Error()}");
        }
    }


    /// <summary>
    /// The handle is zeroed in the finally block even when unregistering fails, so a second call
    /// returns early.
    /// </summary>
    private static void UnRegisterPowerNotifications()
    {
        if(_registrationHandle.Equals(IntPtr.Zero))
        {
            return;
        }

        try
        {
            var result = NativeUtils.PowerUnregisterSuspendResumeNotification(ref _registrationHandle);
            if (result == Constants.ErrorSuccess)
            {
                Logger.Trace("Unregistered power state notifications");
            }
            else
            {
                Logger.Error(
                    $"Unregistering power status notifications failed with error {Marshal.GetLastWin32Error()}");
            }
        }
        catch (Exception ex)
        {
            Logger.Error(ex);
        }
        finally
        {
            _registrationHandle = IntPtr.Zero;
        }
    }


    private static int DeviceNotifyCallback(nint context, int type, nint setting)
    {
        switch (type)
        {
            case Constants.PbtApmpowerstatuschange:
                Logger.Trace("PBT_APMPOWERSTATUSCHANGE");
                break;
            case Constants.PbtApmresumeautomatic:
                Logger.Trace("PBT_APMRESUMEAUTOMATIC");
                break;
            case Constants.PbtApmresumesuspend:
                Logger.Trace("PBT_APMRESUMESUSPEND");
                break;
            case Constants.PbtApmsuspend:
                Logger.Trace("PBT_APMSUSPEND");
                break;
            case Constants.PbtPowersettingchange:
                Logger.Trace("PBT_POWERSETTINGCHANGE");
                break;
        }

        try
        {
            // An exception from one handler is logged, and it stops the remaining handlers in the
            // invocation list for this notification; it is not passed back to the native caller.
            PowerEvent?.Invoke(type);
        }
        catch (Exception ex)
        {
            Logger.Error(ex);
        }

        return 0;
    }

    /// <summary>
    /// Receives the raw notification type, which subscribers compare against the Pbt constants.
    /// </summary>
    public delegate void PowerEventCallback(int pbtEvent);

    public static event PowerEventCallback? PowerEvent;
}
