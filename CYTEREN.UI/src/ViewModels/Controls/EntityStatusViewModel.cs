/*
 * Backs a status tile for one local user, contact or function key, showing its telephony and chat
 * presence, avatar, redirection settings and a live call duration. The two full constructors
 * resolve any service not passed in from the Splat locator and connect Rx pipelines from the
 * wrapped UciUserStateProxy to read-only properties. These pipelines deliver on the main-thread
 * scheduler unless a scheduler is injected. Running CommandSetCallInfos fetches call details into
 * UciCallInfo, which starts a one-second CallDuration timer, and a return to Idle clears it again.
 * The two light constructors build none of these pipelines, and Dispose tears down whatever was
 * built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using NLog;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using SolvaRia.Utils.Utils;
using Splat;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Models.Devices;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.FunctionKeys;
using CYTEREN.Domain.Models.Uci.Redirect;
using CYTEREN.Domain.ServiceHelper.XmppManager;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.Various;
using CYTEREN.UI.Utils;

namespace CYTEREN.UI.ViewModels.Controls;

public class EntityStatusViewModel : DisposableReactiveObject
{

    #region Fields

    /// <summary>
    /// Used by the fetch helpers to log failures they swallow and replace with empty or null
    /// results.
    /// </summary>
    private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();

    /// <summary>
    /// Services stay null in the two light constructors; the helpers below use them with
    /// null-forgiving access because only the full constructors create the pipelines and commands
    /// that call those helpers.
    /// </summary>
    private readonly IPhoneService? _phoneService;
    private readonly IUciCallService? _uciCallService;
    /// <summary>
    /// Only the UciUser constructor assigns this service, and that constructor leaves
    /// UciFunctionKeyProxy null, so only it takes the user-state branch in GetCallInfosAsync that
    /// uses the service.
    /// </summary>
    private readonly IUciUserStateService? _uciUserStateService;
    private readonly IUciFunctionKeyService? _uciFunctionKeyService;

    private bool _disposed;

    /// <summary>
    /// Not readonly because each connected, non-anonymous UciCallInfo replaces this timer
    /// subscription, after the previous one is disposed first.
    /// </summary>
    private IDisposable? _callDurationSubscribe;
    private readonly IDisposable? _uciCallInfoResetSubscribe;
    private readonly IDisposable? _callInfoChangedSubscribe;
    private readonly IDisposable? _telephonyStateImageSubscribe;
    private readonly IDisposable? _chatPresenceImageSubscribe;
    private readonly IDisposable? _uciRedirectionsSubscribe;
    private readonly IDisposable? _avatarSubscribe;
    private readonly IDisposable? _chatPresenceMessageSubscribe;
    private readonly IDisposable? _redirectAlwaysSubscribe;
    private readonly IDisposable? _doNotDisturbSubscribe;
    private readonly IDisposable? _uciCallInfoSubscribe;

    #endregion

    #region Properties

    /// <summary>
    /// Recomputed on every read from Group: both multi-user chat groups get their own chat bubble
    /// images, and every other group falls back to the generic avatar image.
    /// </summary>
    public ImageSource DefaultAvatar => Group switch
    {
        EntityStatusGroup.MultiUserChat => ImageManager.GetImageSource("chat", "multiuser_chat_bubble.svg"),
        EntityStatusGroup.TemporaryMultiUserChat => ImageManager.GetImageSource("chat", "temporary_multiuser_chat_bubble.svg"),
        _ => ImageManager.GetAvatarImageSource()
    };

    /// <summary>
    /// Stays TimeSpan.Zero until the first timer tick, so a freshly connected call shows zero for
    /// about a second.
    /// </summary>
    [Reactive]
    public TimeSpan CallDuration { get; set; }

    /// <summary>
    /// Written by the CommandSetCallInfos result and set back to null when telephony becomes Idle;
    /// every change, including null, stops and resets the duration timer.
    /// </summary>
    [Reactive]
    public UciCallInfo? UciCallInfo { get; set; }

    /// <summary>
    /// Empty unless RedirectAlways is true; it is refetched whenever that flag changes.
    /// </summary>
    [ObservableAsProperty]
    public List<UciRedirectSetting>? UciRedirections { get; }

    [ObservableAsProperty]
    public ImageSource? Avatar { get; }

    [ObservableAsProperty]
    public ImageSource? TelephonyStateImage { get; }

    [ObservableAsProperty]
    public ImageSource? ChatPresenceImage { get; }

    [ObservableAsProperty]
    public string? ChatPresenceMessage { get; }

    [ObservableAsProperty]
    public bool DoNotDisturb { get; }

    [ObservableAsProperty]
    public bool RedirectAlways { get; }

    public UciFunctionKeyProxy? UciFunctionKeyProxy { get; private set; }
    
    public UciUserStateProxy? UciUserStateProxy { get; private set; }
    
    public EntityStatusGroup Group { get; }

    public string? FunctionKeyId { get; }

    public string? JabberId { get; }
    
    public string? PrimaryPhoneNumber { get; init; }

    public string? Email { get; init; }

    public ReactiveCommand<Unit, Unit> GrabCallCommand { get; }

    public ReactiveCommand<Unit, UciCallInfo?> CommandSetCallInfos { get; }

    #endregion

    #region ServiceForLocalUser Constructor

    /// <summary>
    /// Light constructor: sets only the group and an empty grab command, without building service
    /// lookups, subscriptions or CommandSetCallInfos.
    /// </summary>
    public EntityStatusViewModel(EntityStatusGroup group)
    {
        UciFunctionKeyProxy = null;
        Group = group;
        GrabCallCommand = Models.Command.Empty();
    }

    #endregion

    #region FunctionKey Constructor

    /// <summary>
    /// Light constructor for a bare function key: wraps it in a proxy and places it in the Other
    /// group, with no user state proxy and no pipelines.
    /// </summary>
    public EntityStatusViewModel(UciFunctionKey uciFunctionKey)
    {
        UciFunctionKeyProxy = new UciFunctionKeyProxy(uciFunctionKey);
        Group = EntityStatusGroup.Other;
        FunctionKeyId = uciFunctionKey.Id;
        GrabCallCommand = Models.Command.Empty();
    }

    #endregion

    #region UserStatus Constructor

    /// <summary>
    /// Full constructor for a user. Services and scheduler are optional so tests can inject them;
    /// an injected scheduler replaces both the main-thread and task-pool schedulers in every
    /// pipeline.
    /// </summary>
    public EntityStatusViewModel(UciUser uciUser, EntityStatusGroup group, IUciCallService? uciCallService = null, IUciUserStateService? uciUserStateService = null, IUciFunctionKeyService? uciFunctionKeyService = null, IPhoneService? phoneService = null, IScheduler? scheduler = null)
    {
        UciUserStateProxy = new UciUserStateProxy(uciUser.UciUserState);
        Group = group;
        // A synthetic key id built from the account: AccountId 42 gives "a42". It is passed to the
        // phone service by GrabCall.
        FunctionKeyId = $"a{uciUser.UciUserState.AccountId}";
        JabberId = uciUser.JabberId;
        PrimaryPhoneNumber = uciUser.InternalPhoneNumber;
        Email = uciUser.Email;

        _uciCallService = uciCallService ?? Splat.Locator.Current.GetService<IUciCallService>();
        _uciUserStateService = uciUserStateService ?? Splat.Locator.Current.GetService<IUciUserStateService>();
        _uciFunctionKeyService = uciFunctionKeyService ?? Splat.Locator.Current.GetService<IUciFunctionKeyService>();
        _phoneService = phoneService ?? Splat.Locator.Current.GetService<IPhoneService>();

        // Clearing the call info here feeds the pipeline below, which stops the duration timer
        // once the line goes Idle.
        _uciCallInfoResetSubscribe = this.WhenAnyValue(x => x.UciUserStateProxy.TelephonyState)
            .Where(telephonyState => telephonyState == TelephonyUserState.Idle)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Subscribe(_ => UciCallInfo = null);

        // Do runs before the filters, so any change to UciCallInfo, including to null or to a
        // ringing or anonymous call, cancels the old timer and zeroes the duration. After that,
        // only connected, non-anonymous calls restart it.
        _callInfoChangedSubscribe = this.WhenAnyValue(x => x.UciCallInfo)
                                        .Do(_ =>
                                        {
                                            _callDurationSubscribe?.Dispose();
                                            CallDuration = TimeSpan.Zero;
                                        })
                                        .WhereNotNull()
                                        .Where(uciCallInfo => uciCallInfo.State == UciCallInfoState.Connected)
                                        .Where(uciCallInfo => !uciCallInfo.IsAnonymous)
                                        .Subscribe(uciCallInfo =>
                                        {
                                            // Ticks on a background scheduler and measures from
                                            // the call's StartTime rather than counting ticks, so
                                            // a late tick does not drift. A StartTime of 10:00:00
                                            // read at 10:00:05 gives 5 seconds.
                                            _callDurationSubscribe = Observable.Interval(TimeSpan.FromSeconds(1), scheduler ?? RxApp.TaskpoolScheduler)
                                                                               .Select(_ => DateTime.Now - uciCallInfo.StartTime)
                                                                               .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                                                               .Subscribe(callDuration => { CallDuration = callDuration; });
                                        });

        // Recomputes the icon whenever either telephony state or do-not-disturb changes on the
        // proxy.
        _telephonyStateImageSubscribe = this.WhenAnyValue(x => x.UciUserStateProxy.TelephonyState, x => x.UciUserStateProxy.DoNotDisturb)
            .Select(StatusUtils.GetTelephonyStateImage)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.TelephonyStateImage);

        _chatPresenceImageSubscribe = this.WhenAnyValue(x => x.UciUserStateProxy.ChatPresence)
            .Select(chatPresence => StatusUtils.GetChatPresenceImage(chatPresence, false))
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.ChatPresenceImage);

        // Switch drops the result of a pending avatar fetch when a newer hash arrives, so an
        // earlier, slower fetch cannot overwrite a later avatar.
        _avatarSubscribe = this.WhenAnyValue(x => x.UciUserStateProxy.AvatarHash)
            .Select(value => Observable.FromAsync(() => GetAvatarAsync(value)))
            .Switch()
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.Avatar);

        _chatPresenceMessageSubscribe = this.WhenAnyValue(x => x.UciUserStateProxy.ChatPresenceMessage)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.ChatPresenceMessage);

        _doNotDisturbSubscribe = this.WhenAnyValue(x => x.UciUserStateProxy.DoNotDisturb)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.DoNotDisturb);

        _redirectAlwaysSubscribe = this.WhenAnyValue(x => x.UciUserStateProxy.RedirectAlways)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.RedirectAlways);

        // Reads the view model's own RedirectAlways, so it must be wired after
        // _redirectAlwaysSubscribe. Switch keeps only the latest fetch.
        _uciRedirectionsSubscribe = this.WhenAnyValue(x => x.RedirectAlways)
            .Select(value => Observable.FromAsync(() => GetRedirectionsAsync(value)))
            .Switch()
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.UciRedirections);

        // The grab command is enabled only while the watched line is ringing.
        IObservable<bool> canGrabCall = this.WhenAnyValue(x => x.UciUserStateProxy.TelephonyState)
                                            .Select(telephonyState => telephonyState == TelephonyUserState.Ringing)
                                            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler);
        GrabCallCommand = ReactiveCommand.Create(GrabCall, canGrabCall);

        CommandSetCallInfos = ReactiveCommand.CreateFromTask(GetCallInfosAsync);

        // Null results are filtered out, so a failed fetch or a line that is not ringing or
        // connected leaves the previous UciCallInfo in place.
        _uciCallInfoSubscribe = CommandSetCallInfos
            .WhereNotNull()
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Subscribe(uciCallInfo => UciCallInfo = uciCallInfo);
    }

    /// <summary>
    /// Full constructor for a function key that also carries user state. It resolves no user-state
    /// service because its non-null UciFunctionKeyProxy always routes call-info fetches through the
    /// function key service.
    /// </summary>
    public EntityStatusViewModel(UciFunctionKey uciFunctionKey, EntityStatusGroup group, IUciCallService? uciCallService = null, IUciFunctionKeyService? uciFunctionKeyService = null, IPhoneService? phoneService = null, IScheduler? scheduler = null)
    {
        UciFunctionKeyProxy = new UciFunctionKeyProxy(uciFunctionKey);
        UciUserStateProxy = new UciUserStateProxy(uciFunctionKey.UciUserState);
        Group = group;
        FunctionKeyId = uciFunctionKey.Id;
        JabberId = uciFunctionKey.JabberId;
        PrimaryPhoneNumber = uciFunctionKey.InternalPhone;
        Email = uciFunctionKey.Email;

        _uciCallService = uciCallService ?? Splat.Locator.Current.GetService<IUciCallService>();
        _uciFunctionKeyService = uciFunctionKeyService ?? Splat.Locator.Current.GetService<IUciFunctionKeyService>();
        _phoneService = phoneService ?? Splat.Locator.Current.GetService<IPhoneService>();

        _uciCallInfoResetSubscribe = this.WhenAnyValue(x => x.UciUserStateProxy.TelephonyState)
            .Where(telephonyState => telephonyState == TelephonyUserState.Idle)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Subscribe(_ => UciCallInfo = null);

        _callInfoChangedSubscribe = this.WhenAnyValue(x => x.UciCallInfo)
                                        .Do(_ =>
                                        {
                                            _callDurationSubscribe?.Dispose();
                                            CallDuration = TimeSpan.Zero;
                                        })
                                        .WhereNotNull()
                                        .Where(uciCallInfo => uciCallInfo.State == UciCallInfoState.Connected)
                                        .Where(uciCallInfo => !uciCallInfo.IsAnonymous)
                                        .Subscribe(uciCallInfo =>
                                        {
                                            _callDurationSubscribe = Observable.Interval(TimeSpan.FromSeconds(1), scheduler ?? RxApp.TaskpoolScheduler)
                                                                               .Select(_ => DateTime.Now - uciCallInfo.StartTime)
                                                                               .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                                                               .Subscribe(callDuration => { CallDuration = callDuration; });
                                        });

        _avatarSubscribe = this.WhenAnyValue(x => x.UciUserStateProxy.AvatarHash)
            .Select(value => Observable.FromAsync(() => GetAvatarAsync(value)))
            .Switch()
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.Avatar);

        // Unlike the user constructor, this one pairs telephony state with the view model's own
        // DoNotDisturb, which mirrors the proxy through _doNotDisturbSubscribe below.
        _telephonyStateImageSubscribe = this.WhenAnyValue(x => x.UciUserStateProxy.TelephonyState, x => x.DoNotDisturb)
            .Select(StatusUtils.GetTelephonyStateImage)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.TelephonyStateImage);

        _chatPresenceImageSubscribe = this.WhenAnyValue(x => x.UciUserStateProxy.ChatPresence)
            .Select(chatPresence => StatusUtils.GetChatPresenceImage(chatPresence, false))
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.ChatPresenceImage);

        _chatPresenceMessageSubscribe = this.WhenAnyValue(x => x.UciUserStateProxy.ChatPresenceMessage)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.ChatPresenceMessage);

        _doNotDisturbSubscribe = this.WhenAnyValue(x => x.UciUserStateProxy.DoNotDisturb)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.DoNotDisturb);

        _redirectAlwaysSubscribe = this.WhenAnyValue(x => x.UciUserStateProxy.RedirectAlways)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.RedirectAlways);

        _uciRedirectionsSubscribe = this.WhenAnyValue(x => x.RedirectAlways)
            .Select(value => Observable.FromAsync(() => GetRedirectionsAsync(value)))
            .Switch()
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.UciRedirections);

        IObservable<bool> canGrabCall = this.WhenAnyValue(x => x.UciUserStateProxy.TelephonyState)
                                            .Select(telephonyState => telephonyState == TelephonyUserState.Ringing)
                                            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler);
        GrabCallCommand = ReactiveCommand.Create(GrabCall, canGrabCall);

        CommandSetCallInfos = ReactiveCommand.CreateFromTask(GetCallInfosAsync);

        _uciCallInfoSubscribe = CommandSetCallInfos
            .WhereNotNull()
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Subscribe(uciCallInfo => UciCallInfo = uciCallInfo);
    }

    /// <summary>
    /// Skips the service call when RedirectAlways is false. Failures are logged and turned into an
    /// empty list, so the property never reverts to null after the first value.
    /// </summary>
    private async Task<List<UciRedirectSetting>> GetRedirectionsAsync(bool redirectAlways)
    {
        if (!redirectAlways) return new List<UciRedirectSetting>();

        try
        {
            // The key id comes from UciFunctionKeyProxy and is null for the user-based
            // constructor, which has no function key proxy.
            return await _uciFunctionKeyService!.GetRedirectionSettingsForKeyAsync(UciFunctionKeyProxy?.Id);
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
            return new List<UciRedirectSetting>();
        }
    }

    /// <summary>
    /// A null or empty hash yields the default avatar image without a service call; any other hash
    /// is resolved by the call service.
    /// </summary>
    private async Task<ImageSource?> GetAvatarAsync(string? avatarHash)
    {
        return !string.IsNullOrEmpty(avatarHash)
            ? await _uciCallService!.GetImageSourceOfHashAsync(avatarHash)
            : ImageManager.GetAvatarImageSource();
    }

    /// <summary>
    /// Runs only through GrabCallCommand, whose can-execute requires the Ringing state; it passes
    /// the key id together with the JabberId and phone number.
    /// </summary>
    private void GrabCall()
    {
        _phoneService!.GrabCall(FunctionKeyId!, JabberId, PrimaryPhoneNumber);
    }

    /// <summary>
    /// Reads telephony state once and hands it to the chosen branch. Function key tiles use the key
    /// service and user tiles use the user-state service; any state other than Ringing or Connected
    /// returns null without calling a service.
    /// </summary>
    private async Task<UciCallInfo?> GetCallInfosAsync()
    {
        TelephonyUserState telephonyUserState = UciUserStateProxy!.TelephonyState;
        if (telephonyUserState is not (TelephonyUserState.Ringing or TelephonyUserState.Connected)) return null;

        UciCallInfo? result = UciFunctionKeyProxy is not null ? await GetFunctionKeyCallInfosAsync(telephonyUserState) : await GetUserStateCallInfosAsync(telephonyUserState);
        return result;
    }

    /// <summary>
    /// Takes the first call reported for the account.
    /// </summary>
    private async Task<UciCallInfo?> GetUserStateCallInfosAsync(TelephonyUserState telephonyState)
    {
        if (telephonyState is not (TelephonyUserState.Ringing or TelephonyUserState.Connected)) return null;

        try
        {
            List<UciCallInfo>? callInfoList = await _uciUserStateService!.GetCallInfosAsync(UciUserStateProxy!.AccountId);
            // A null or empty list also yields an empty UciCallInfo, never null, so stale call details
            // get replaced. As in the function key path, a failure returns null.
            return callInfoList is not null && callInfoList.Any() ? callInfoList.First() : new UciCallInfo();
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
            return null;
        }
    }

    /// <summary>
    /// With at least one call reported, the key's proxy state picks which one is shown. In
    /// DirectPickupRinging the first ringing call is taken, and otherwise the first call that is
    /// not ringing. For [Ringing A, Connected B] that gives A or B.
    /// </summary>
    private async Task<UciCallInfo?> GetFunctionKeyCallInfosAsync(TelephonyUserState telephonyUserState)
    {
        if (telephonyUserState is not (TelephonyUserState.Ringing or TelephonyUserState.Connected)) return null;
        try
        {
            List<UciCallInfo> callInfoList = await _uciFunctionKeyService!.GetCallInfoForKeyAsync(UciFunctionKeyProxy!.Id);
            // An empty UciCallInfo, rather than null, still passes the command's null filter and
            // replaces stale call details.
            if (callInfoList.Count == 0) return new UciCallInfo();

            List<UciCallInfo> localList = new List<UciCallInfo>();

            bool isRinging = UciFunctionKeyProxy.State == UciFunctionKeyState.DirectPickupRinging;
            localList.AddRange(isRinging ? callInfoList.Where(callInfo => callInfo.State == UciCallInfoState.Ringing) : callInfoList.Where(callInfo => callInfo.State != UciCallInfoState.Ringing));

            // When no call matches the filter, an empty UciCallInfo is returned for the same
            // reason as the empty-list case.
            return localList.Any() ? localList.First() : new UciCallInfo();
        }
        catch (Exception ex)
        {
            // Returning null makes the command's null filter ignore the failure, so UciCallInfo
            // keeps its last value.
            _logger.Error(ex);
            return null;
        }
    }

    #endregion

    #region Cleanup

    /// <summary>
    /// The _disposed guard makes repeated calls release nothing twice, while base.Dispose is still
    /// reached on every call. Null-conditional calls cover the light constructors, which create no
    /// subscriptions or CommandSetCallInfos.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                // The duration timer is disposed first, so no further tick can write CallDuration
                // while the rest is torn down.
                _callDurationSubscribe?.Dispose();
                _uciCallInfoResetSubscribe?.Dispose();
                _callInfoChangedSubscribe?.Dispose();
                _telephonyStateImageSubscribe?.Dispose();
                _chatPresenceImageSubscribe?.Dispose();
                _uciRedirectionsSubscribe?.Dispose();
                _avatarSubscribe?.Dispose();
                _chatPresenceMessageSubscribe?.Dispose();
                _redirectAlwaysSubscribe?.Dispose();
                _doNotDisturbSubscribe?.Dispose();
                _uciCallInfoSubscribe?.Dispose();
                GrabCallCommand?.Dispose();
                CommandSetCallInfos?.Dispose();
                UciUserStateProxy?.Dispose();
                UciFunctionKeyProxy?.Dispose();

                // Clearing the proxies after disposing them stops bindings and later reads from
                // reaching disposed proxy objects.
                UciUserStateProxy = null;
                UciFunctionKeyProxy = null;
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }

    #endregion

}
