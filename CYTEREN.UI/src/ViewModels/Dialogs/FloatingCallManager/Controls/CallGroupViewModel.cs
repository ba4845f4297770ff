/*
 * Wraps one CallGroup in a CallGroupProxy and derives what the view shows from it through reactive
 * pipelines: the participant view models, a state image and text, and the action buttons. Each
 * pipeline moves its output to the given scheduler, or to the main-thread scheduler when none is
 * passed, before it reaches the bound properties. Selecting an action disposes the previous menu
 * and then either runs an instant action at once or opens the menu of that action. Dispose ends
 * the subscriptions and then disposes the open menu, the primary participant proxy and the group
 * proxy.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Windows.Media;
using DynamicData;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.Utils;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions.Base;

namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls;

/// <summary>
/// One call group in the floating call manager: its participants, its state, and the action
/// buttons of its primary participant together with the menu of the selected action.
/// </summary>
public class CallGroupViewModel : DisposableReactiveObject
{
    /// <summary>
    /// Makes a second Dispose call skip the cleanup.
    /// </summary>
    private bool _disposed;

    private readonly IDisposable _participantsSubscribe;
    private readonly IDisposable _callStateImageSubscribe;
    private readonly IDisposable _callStateTextSubscribe;
    private readonly IDisposable _callGroupActionsSubscribe;
    private readonly IDisposable _actionMenuSubscribe;

    /// <summary>
    /// Assigned through the out parameter of Bind in the constructor; it mirrors the transformed
    /// participants.
    /// </summary>
    private readonly ReadOnlyObservableCollection<CallParticipantViewModel> _callParticipantViewModels;

    public CallGroupProxy CallGroupProxy { get; }

    public ReadOnlyObservableCollection<CallParticipantViewModel> CallParticipantViewModels => _callParticipantViewModels;

    [ObservableAsProperty]
    public ImageSource? CallStateImage { get; }

    [ObservableAsProperty]
    public string? CallStateText { get; }

    [ObservableAsProperty]
    public List<CallGroupActionViewModel>? CallGroupActionViewModels { get; }

    /// <summary>
    /// Set by the view; cleared whenever the action list is recomputed, so an old selection never
    /// refers to a button that is gone.
    /// </summary>
    [Reactive]
    public CallGroupActionViewModel? SelectedCallGroupActionViewModel { get; set; }

    /// <summary>
    /// Only the selection subscription replaces it, disposing the previous menu first.
    /// </summary>
    [Reactive]
    public CallGroupActionMenuViewModel? CallGroupActionMenuViewModel { get; private set; }

    public CallGroupViewModel(
        CallGroup callGroup,
        IPhoneService? phoneService = null,
        IUciConnectionService? uciConnectionService = null,
        IScheduler? scheduler = null)
    {
        // A missing connection service leaves uciConnectionService null, and then the chat
        // permission check is false, so chat is never offered.
        phoneService ??= Locator.Current.GetService<IPhoneService>();
        uciConnectionService ??= Locator.Current.GetService<IUciConnectionService>();

        CallGroupProxy = new CallGroupProxy(callGroup);

        // Each participant gets its own view model; DisposeMany disposes it when the participant
        // leaves the group or when this subscription ends.
        _participantsSubscribe = CallGroupProxy
            .ConnectParticipants()
            .Transform(callParticipant => new CallParticipantViewModel(CallGroupProxy,
                new CallParticipantProxy(callParticipant), phoneService, scheduler: scheduler))
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Bind(out _callParticipantViewModels)
            .DisposeMany()
            .Subscribe();

        // The group shows the active icon only while it is the call of the quick call manager.
        var isActiveCall = (phoneService?.PrimaryCallGroupChanged ?? Observable.Return<CallGroup?>(null))
            .Select(primaryCallGroup => ReferenceEquals(primaryCallGroup, callGroup))
            .StartWith(false)
            .DistinctUntilChanged();

        // isActiveCall starts with false, so CombineLatest yields an image at once instead of
        // waiting for the phone service to report a primary call group. Without a phone service
        // the flag stays false.
        _callStateImageSubscribe = this
            .WhenAnyValue(x => x.CallGroupProxy.UciCallState)
            .CombineLatest(isActiveCall, (uciCallState, isActive) => CallUtils.GetCallStateImage((uciCallState, isActive)))
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.CallStateImage);

        // The text depends on the call state alone; whether the group is active changes only the
        // image.
        _callStateTextSubscribe = this
            .WhenAnyValue(x => x.CallGroupProxy.UciCallState)
            .Select(CallUtils.GetCallStateText)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.CallStateText);

        // Chat needs the instant messaging permission and a peer that has a chat address.
        _callGroupActionsSubscribe = this
            .WhenAnyValue(
                x => x.CallGroupProxy.UciCallState,
                x => x.CallGroupProxy.IsConferenceAdmin,
                x => x.CallGroupProxy.PrimaryCallParticipantProxy,
                (uciCallState, isConferenceAdmin, primaryCallParticipantProxy) => CallUtils.SelectGroupActions(
                    uciCallState,
                    uciConnectionService?.IsPermissionGranted("instant_messaging") == true
                        && !string.IsNullOrEmpty(primaryCallParticipantProxy?.PeerJabberId),
                    CallGroupProxy.IsConsultationCall,
                    isConferenceAdmin,
                    primaryCallParticipantProxy?.IsDoorLineCall == true))
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Do(_ => SelectedCallGroupActionViewModel = null)
            .ToPropertyEx(this, x => x.CallGroupActionViewModels);

        // A new selection closes the menu of the old one; an action without a menu runs at once.
        _actionMenuSubscribe = this
            .WhenAnyValue(x => x.SelectedCallGroupActionViewModel)
            .Subscribe(callGroupActionViewModel =>
            {
                // The old menu is disposed before the new one is built, so at most one menu is
                // open per group.
                CallGroupActionMenuViewModel?.Dispose();
                // A null selection, for example after the action list was recomputed, just closes
                // the menu.
                CallGroupActionMenuViewModel = callGroupActionViewModel == null
                    ? null
                    : OpenAction(callGroupActionViewModel);
            });
    }

    private CallGroupActionMenuViewModel? OpenAction(CallGroupActionViewModel callGroupActionViewModel)
    {
        // Without a primary participant there is nothing to act on, so no menu opens even though
        // the selection stays set.
        var primaryCallParticipantProxy = CallGroupProxy.PrimaryCallParticipantProxy;
        if (primaryCallParticipantProxy == null)
        {
            return null;
        }

        // A non-null result means the action needs no menu.
        var instantAction = CallUtils.CreateInstantAction(primaryCallParticipantProxy.CallParticipant,
            callGroupActionViewModel.ParticipantAction);
        if (instantAction != null)
        {
            // The selection stays set and ReactiveUI raises a change only for a new value, so
            // picking the same action again does not run it again until the selection changes.
            instantAction.Execute();
            return null;
        }

        return CallUtils.CreateActionMenu(primaryCallParticipantProxy, callGroupActionViewModel.ParticipantAction);
    }

    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                // The selection subscription is disposed before the menu, so no new menu can be
                // opened after the menu below is disposed.
                _actionMenuSubscribe.Dispose();
                _callGroupActionsSubscribe.Dispose();
                _callStateTextSubscribe.Dispose();
                _callStateImageSubscribe.Dispose();
                _participantsSubscribe.Dispose();
                CallGroupActionMenuViewModel?.Dispose();
                CallGroupProxy.PrimaryCallParticipantProxy?.Dispose();
                CallGroupProxy.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
