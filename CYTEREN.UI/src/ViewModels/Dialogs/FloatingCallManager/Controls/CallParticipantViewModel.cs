/*
 * Backs one participant of a call group by turning the participant proxy's changing state into an
 * avatar image and a matching call action view model. It also exposes commands for conference
 * audio control, raising a hand and copying the peer number. Two reactive pipelines built in the
 * constructor drive the avatar and the call action. Both feed ObservableAsProperty members and are
 * kept as subscriptions so Dispose can stop them. Conference commands check admin rights on the
 * group proxy or ownership of the call, then call the phone service with the participant id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions.Base;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions.Consultation;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions.Conversation;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions.ConversationHold;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions.ConversationResume;
using CYTEREN.UI.Utils;
using CYTEREN.Utils;

namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls;

public class CallParticipantViewModel : DisposableReactiveObject
{
    private readonly IPhoneService _phoneService;
    private readonly IUciCallService _uciCallService;

    private bool _disposed;
    private readonly IDisposable _avatarSubscribe;
    private readonly IDisposable _callActionSubscribe;

    private readonly ReactiveCommand<Unit, Unit> _copyPhoneNumberCommand;

    /// <summary>
    /// Group the participant belongs to. IsConferenceAdmin is read from it, and CallUtils receives
    /// it when call actions are built.
    /// </summary>
    private readonly CallGroupProxy _callGroupProxy;


    [ObservableAsProperty]
    public ImageSource? Avatar { get; }

    [ObservableAsProperty]
    public ICallActionViewModel? CallAction { get; }

    /// <summary>
    /// Owned by this view model: Dispose disposes it and then sets it to null.
    /// </summary>
    public CallParticipantProxy CallParticipantProxy { get; private set; }


    public List<ContextMenuEntry> ContextMenuEntries { get; }
    public ReactiveCommand<Unit, Unit> MuteSpeakerCommand { get; }
    public ReactiveCommand<Unit, Unit> MuteMicrophoneCommand { get; }
    public ReactiveCommand<Unit, Unit> ReleaseConferenceSpeakerCommand { get; }
    public ReactiveCommand<Unit, Unit> ReleaseConferenceMicrophoneCommand { get; }
    public ReactiveCommand<Unit, Unit> ChatCommand { get; }
    public ReactiveCommand<Unit, Unit> RaiseHandCommand { get; }

    public CallParticipantViewModel(
        CallGroupProxy callGroupProxy,
        CallParticipantProxy callParticipantProxy,
        IPhoneService? phoneService = null,
        IUciCallService? uciCallService = null,
        IScheduler? scheduler = null)
    {
        _callGroupProxy = callGroupProxy;
        CallParticipantProxy = callParticipantProxy;

        // When no service is passed in, each one is resolved from the Splat locator.
        _phoneService = phoneService ?? Locator.Current.GetService<IPhoneService>()!;
        _uciCallService = uciCallService ?? Locator.Current.GetService<IUciCallService>()!;

        _copyPhoneNumberCommand = ReactiveCommand.Create(CopyPhoneNumber);


        ContextMenuEntries = new List<ContextMenuEntry>
        {
            new ContextMenuEntry(LocalizationResource.CommonMenuItemCopyPhoneNumber,
                ImageManager.GetIconUri("copy.svg"), _copyPhoneNumberCommand)
        };


        // The avatar updates only after the hash has been stable for 100 ms. Switch drops the
        // lookup for an older hash once a newer one arrives, so a slow earlier fetch cannot
        // overwrite a later avatar. A passed scheduler replaces both the task pool and the main
        // thread scheduler.
        _avatarSubscribe = this
            .WhenAnyValue(x => x.CallParticipantProxy.PeerAvatarHash)
            .Throttle(TimeSpan.FromMilliseconds(100), scheduler ?? RxApp.TaskpoolScheduler)
            .Select(value => Observable.FromAsync(() => GetAvatarAsync(value)))
            .Switch()
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.Avatar);


        // Rebuilds the call action whenever the call state or the answer possibility changes. The
        // Do step runs before ToPropertyEx stores the new value, so CallAction there is still the
        // previous action, which is disposed just before it is replaced.
        _callActionSubscribe = this
            .WhenAnyValue(
                x => x.CallParticipantProxy.UciCallState,
                x => x.CallParticipantProxy.IsAnswerCallPossible,
                (uciCallState, isAnswerCallPossible) =>
                {
                    // May return null; WhereNotNull drops such results, so the previous action
                    // stays in place and is not disposed.
                    return CallUtils.CreateCallAction(callGroupProxy, CallParticipantProxy,
                        uciCallState, isAnswerCallPossible);
                })
            .WhereNotNull()
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Do(_ => CallAction?.Dispose())
            .ToPropertyEx(this, x => x.CallAction);

        // Raise hand is enabled only while IsConferenceMuted and IsOwnConferenceCall are both
        // true.
        var raiseHandCommandCanExecute = this.WhenAnyValue(
            x => x.CallParticipantProxy.IsConferenceMuted,
            x => x.CallParticipantProxy.IsOwnConferenceCall,
            (isConferenceMuted, isOwnConferenceCall) => isConferenceMuted && isOwnConferenceCall);


        MuteSpeakerCommand = ReactiveCommand.Create(MuteSpeaker);
        MuteMicrophoneCommand = ReactiveCommand.Create(MuteMicrophone);
        ReleaseConferenceSpeakerCommand = ReactiveCommand.Create(ReleaseConferenceSpeaker);
        ReleaseConferenceMicrophoneCommand = ReactiveCommand.Create(ReleaseConferenceMicrophone);
        // Its canExecute is a constant false, so the command stays disabled.
        ChatCommand = ReactiveCommand.Create(Chat, Observable.Return(false));
        RaiseHandCommand = ReactiveCommand.Create(RaiseHand, raiseHandCommandCanExecute);
    }

    /// <summary>
    /// A null or empty hash yields the default avatar from ImageManager instead of a service
    /// lookup.
    /// </summary>
    private async Task<ImageSource?> GetAvatarAsync(string? avatarHash)
    {
        if (!string.IsNullOrEmpty(avatarHash))
        {
            return await _uciCallService.GetImageSourceOfHashAsync(avatarHash!);
        }

        return ImageManager.GetAvatarImageSource(true);
    }

    private void CopyPhoneNumber()
    {
        ClipboardUtils.PutClipboardText(CallParticipantProxy.PeerNumber);
    }

    /// <summary>
    /// Toggles listening by sending the inverse of IsConferenceListening, so a listening
    /// participant gets false. It acts only for a conference admin or on the own conference call;
    /// otherwise nothing happens.
    /// </summary>
    private void MuteSpeaker()
    {
        if (_callGroupProxy.IsConferenceAdmin || CallParticipantProxy.IsOwnConferenceCall)
        {
            _phoneService.ListenToConference(CallParticipantProxy.CallParticipantId,
                !CallParticipantProxy.IsConferenceListening);
        }
    }

    private void MuteMicrophone()
    {
        // An admin holding left Ctrl gives this participant the sole speaking right in the room.
        // This branch takes precedence over the mute toggle below.
        if (_callGroupProxy.IsConferenceAdmin && ClipboardUtils.IsKeyPressed(KeyInterop.VirtualKeyFromKey(Key.LeftCtrl)))
        {
            _phoneService.OnlyOneCanSpeakInRoom(CallParticipantProxy.CallParticipantId);
        }
        else if (_callGroupProxy.IsConferenceAdmin || CallParticipantProxy.IsOwnConferenceCall)
        {
            // Sends the inverse of IsConferenceMuted; for example, a muted participant gets false,
            // which unmutes them.
            _phoneService.MuteToConference(CallParticipantProxy.CallParticipantId,
                !CallParticipantProxy.IsConferenceMuted);
        }
    }

    /// <summary>
    /// Admin only, like ReleaseConferenceMicrophone; for anyone else the command has no effect.
    /// </summary>
    private void ReleaseConferenceSpeaker()
    {
        if (_callGroupProxy.IsConferenceAdmin)
        {
            _phoneService.AllHearInRoom(CallParticipantProxy.CallParticipantId);
        }
    }

    private void ReleaseConferenceMicrophone()
    {
        if (_callGroupProxy.IsConferenceAdmin)
        {
            _phoneService.AllCanSpeakInRoom(CallParticipantProxy.CallParticipantId);
        }
    }

    private void Chat()
    {
    }

    /// <summary>
    /// No rights check here; the command's canExecute already limits it to a muted own conference
    /// call.
    /// </summary>
    private void RaiseHand()
    {
        _phoneService.RaiseHandToConference(CallParticipantProxy.CallParticipantId);
    }

    protected override void Dispose(bool disposing)
    {
        if (_disposed == false)
        {
            if (disposing)
            {
                // The pipelines are disposed first, so no new avatar or call action arrives after
                // the current CallAction is disposed below.
                _avatarSubscribe?.Dispose();
                _callActionSubscribe?.Dispose();
                _copyPhoneNumberCommand?.Dispose();
                MuteSpeakerCommand?.Dispose();
                MuteMicrophoneCommand?.Dispose();
                ReleaseConferenceSpeakerCommand?.Dispose();
                ReleaseConferenceMicrophoneCommand?.Dispose();
                ChatCommand?.Dispose();
                RaiseHandCommand?.Dispose();
                CallParticipantProxy?.Dispose();
                CallAction?.Dispose();
                CallParticipantProxy = null!;
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
