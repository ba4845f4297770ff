/*
 * Mirrors one function key proxy for the widget. Two subscriptions watch the proxy's key type,
 * state and name and, on the scheduler, derive the active and flashing flags, the brush key, the
 * state image, the function icon and the title. Pressing the key only sends its id to the function
 * key service; the shown state changes when an update reaches the proxy. This view model disposes
 * the proxy together with itself.
 */
using System;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;

using ReactiveUI;
using ReactiveUI.Fody.Helpers;

using CYTEREN.Domain.Models.Uci.FunctionKeys;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.Resources;
using CYTEREN.UI.Various;

using Splat;

namespace CYTEREN.UI.ViewModels.Widgets.FunctionKeys.Controls;

/// <summary>
/// One key of the function key widget. Pressing it sends the key to the server; its state decides
/// whether it shows as active or flashing and with which brush.
/// </summary>
public class FunctionKeyViewModel : DisposableReactiveObject
{
    private readonly IUciFunctionKeyService _uciFunctionKeyService;
    /// <summary>
    /// Both subscriptions are kept only so that Dispose can end them.
    /// </summary>
    private readonly IDisposable _stateSubscribe;
    private readonly IDisposable _titleSubscribe;

    public UciFunctionKeyProxy UciFunctionKeyProxy { get; private set; }

    [Reactive] public bool IsActive { get; private set; }
    [Reactive] public bool IsFlashy { get; private set; }
    /// <summary>
    /// The neutral brush applies until the first state has been applied.
    /// </summary>
    [Reactive] public ResourceKey ActiveBrushResourceKey { get; private set; } = ResourceKeys.Base400;
    [Reactive] public ImageSource? AccessibilityImage { get; private set; }
    [Reactive] public ImageSource? FunctionImage { get; private set; }
    /// <summary>
    /// Filled by ToPropertyEx from the proxy's Name, so the property has no setter of its own.
    /// </summary>
    [ObservableAsProperty] public string? Title { get; }

    public ReactiveCommand<Unit, Unit> ExecuteFunctionCommand { get; }

    public FunctionKeyViewModel(
        UciFunctionKeyProxy uciFunctionKeyProxy,
        IUciFunctionKeyService? uciFunctionKeyService = null,
        IScheduler? scheduler = null)
    {
        UciFunctionKeyProxy = uciFunctionKeyProxy;
        _uciFunctionKeyService = uciFunctionKeyService ?? Locator.Current.GetService<IUciFunctionKeyService>()!;

        // Key changes may come from the server's thread, so they are applied on the scheduler.
        _stateSubscribe = this.WhenAnyValue(x => x.UciFunctionKeyProxy.KeyType, x => x.UciFunctionKeyProxy.State)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Subscribe(keyTypeAndState => ApplyState(keyTypeAndState.Item1, keyTypeAndState.Item2));

        // WhenAnyValue emits the current name at once, so the title is set right after
        // construction, once the scheduler runs, and then follows every rename.
        _titleSubscribe = this.WhenAnyValue(x => x.UciFunctionKeyProxy.Name)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.Title);

        // No can-execute condition: the key can be pressed whatever state it shows.
        ExecuteFunctionCommand = ReactiveCommand.CreateFromTask(ExecuteFunctionAsync);
    }

    private async Task ExecuteFunctionAsync()
    {
        // Sends the key's id with an empty string as the second argument. The call is awaited, so
        // the command's running state covers the whole request.
        await _uciFunctionKeyService.PressKeyAsync(UciFunctionKeyProxy.Id, string.Empty);
    }

    /// <summary>
    /// A flashing key counts as active as well and always uses the signal brush; an active key
    /// takes the brush of its kind; any other state shows the neutral brush.
    /// </summary>
    private void ApplyState(UciFunctionKeyType keyType, UciFunctionKeyState state)
    {
        // Worked cases: Flashy or DirectPickupRinging gives flashing, active and the Signal500
        // brush. Active with DoNotDisturb gives Warning300. Active with GroupLogin falls through
        // to Confirmation500. Any other state, for example Unavailable, clears both flags and
        // shows Base400.
        IsFlashy = state is UciFunctionKeyState.Flashy or UciFunctionKeyState.DirectPickupRinging;
        // IsFlashy must be set first, because IsActive reads it.
        IsActive = IsFlashy || state is UciFunctionKeyState.Active;

        ActiveBrushResourceKey = IsFlashy
            ? ResourceKeys.Signal500
            : IsActive
                ? GetActiveBrushResourceKey(keyType)
                : ResourceKeys.Base400;

        // Both images are recomputed on every change of type or state, even when only one of the
        // two changed.
        AccessibilityImage = GetAccessibilityImage(state);
        FunctionImage = ImageManager.GetIconImageSource(GetFunctionIconName(keyType));
    }

    private static ResourceKey GetActiveBrushResourceKey(UciFunctionKeyType keyType)
    {
        // Forwarding, do-not-disturb and module activation keys use the warning brush. Call
        // completion on busy uses the queue brush. Every other type uses the confirmation brush.
        return keyType switch
        {
            UciFunctionKeyType.ModuleActivation or
            UciFunctionKeyType.DoNotDisturb or
            UciFunctionKeyType.ForwardCallUnconditional or
            UciFunctionKeyType.ForwardCallBusy or
            UciFunctionKeyType.ForwardCallNoResponse or
            UciFunctionKeyType.ForwardNumberUnconditional or
            UciFunctionKeyType.ForwardToTarget => ResourceKeys.Warning300,
            UciFunctionKeyType.CompletionOfCallsToBusySubscriber => ResourceKeys.Queue500,
            _ => ResourceKeys.Confirmation500
        };
    }

    /// <summary>
    /// Shows whether the key's target can be reached: unavailable, ringing or paused in a queue;
    /// nothing otherwise.
    /// </summary>
    private static ImageSource GetAccessibilityImage(UciFunctionKeyState state)
    {
        // Invalid and Unavailable share one image. Every state not listed, including Active and
        // Flashy, gets an empty image source rather than null.
        return state switch
        {
            UciFunctionKeyState.Invalid or UciFunctionKeyState.Unavailable =>
                ImageManager.GetImageSource("telephony_status", "phone_unavailable.svg"),
            UciFunctionKeyState.DirectPickupRinging =>
                ImageManager.GetImageSource("telephony_status", "phone_ringing.svg"),
            UciFunctionKeyState.QueuePause =>
                ImageManager.GetImageSource("telephony_status", "phone_queue_pause.svg"),
            _ => ImageManager.GetEmptyImageSource()
        };
    }

    private static string GetFunctionIconName(UciFunctionKeyType keyType)
    {
        // Types not listed fall back to the generic function key icon, and all forwarding types
        // share the redirect icon.
        return keyType switch
        {
            UciFunctionKeyType.System or UciFunctionKeyType.QuickSpeedDial => "telephone.svg",
            UciFunctionKeyType.GroupLogin => "groups.svg",
            UciFunctionKeyType.SignalNumber => "display_number.svg",
            UciFunctionKeyType.ModuleActivation => "module.svg",
            UciFunctionKeyType.ParkAndOrbit => "hold.svg",
            UciFunctionKeyType.ForwardCallUnconditional or
            UciFunctionKeyType.ForwardCallBusy or
            UciFunctionKeyType.ForwardCallNoResponse or
            UciFunctionKeyType.ForwardNumberUnconditional or
            UciFunctionKeyType.ForwardToTarget => "redirect.svg",
            UciFunctionKeyType.PhoneContactSearch or UciFunctionKeyType.PhoneContactList => "contacts.svg",
            UciFunctionKeyType.PhoneCallListIncoming or
            UciFunctionKeyType.PhoneCallListMissed or
            UciFunctionKeyType.PhoneCallListOutgoing => "list.svg",
            UciFunctionKeyType.PhoneGenericUrl => "browser.svg",
            _ => "function_keys.svg"
        };
    }

    #region Dispose

    private bool _disposed;

    /// <summary>
    /// Ends both subscriptions before disposing the command and the proxy, so no state update runs
    /// after that point. The proxy reference is then cleared. A second call only reaches the base.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                _stateSubscribe?.Dispose();
                _titleSubscribe?.Dispose();
                ExecuteFunctionCommand?.Dispose();

                UciFunctionKeyProxy?.Dispose();
                UciFunctionKeyProxy = null!;
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }

    #endregion
}
