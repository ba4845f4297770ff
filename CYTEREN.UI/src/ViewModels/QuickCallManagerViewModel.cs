/*
 * Follows the phone service's primary call group and ongoing call count to drive a compact call
 * control: it shows or hides the floating call manager dialog, counts call duration, and offers
 * hang up and mute commands. The call group stream is throttled and wrapped in a CallGroupProxy,
 * which the commands read at execution time. The dialog subscriptions exist only while the view
 * model is activated, whereas the phone service pipelines live from construction until Dispose.
 * Each new connected timestamp restarts a one-second timer that recomputes CallDuration.
 */
using System;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager;
#pragma warning disable CA1416
namespace CYTEREN.UI.ViewModels
{
    public class QuickCallManagerViewModel : DisposableReactiveObject, IActivatableViewModel
    {
        private readonly IPhoneService? _phoneService;
        
        private readonly IDialogService? _dialogService;
        
        private bool _disposed;
        
        /// <summary>
        /// Not readonly because it is replaced each time the connected timestamp changes; the
        /// previous timer is disposed first.
        /// </summary>
        private IDisposable? _callDurationSubscribe;

        private readonly IDisposable? _callGroupProxySubscribe;

        private readonly IDisposable? _ongoingCallsCountSubscribe;
        private readonly IDisposable? _connectedTimestampSubscribe;

        [Reactive]
        public bool IsCallActive { get; set; }
        
        [Reactive]
        public bool IsFloatingCallManagerVisible { get; set; }


        [ObservableAsProperty]
        public CallGroupProxy? CallGroupProxy { get; }

        [ObservableAsProperty]
        public int OngoingCallsCount { get; }
        
        [ObservableAsProperty]
        public TimeSpan CallDuration { get; }
        
        public ReactiveCommand<Unit, Unit> CommandHangupCall { get; }
        
        public ReactiveCommand<Unit, Unit> CommandToggleMuteMicrophone { get; }

        
        public ViewModelActivator Activator { get; } = new();


        /// <summary>
        /// Missing services come from the Splat locator; arguments take precedence, and a given
        /// scheduler replaces the main thread and task pool schedulers in every pipeline except the
        /// visibility one.
        /// </summary>
        public QuickCallManagerViewModel(IPhoneService? phoneService = null, 
                                         IDialogService? dialogService = null,
                                         IScheduler? scheduler = null)
        {
            _phoneService = phoneService ?? Locator.Current.GetService<IPhoneService>()!;
            _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>()!;

            this.WhenActivated(disposable =>
            {
                // Any count above zero means a call is active. For example, a count of 2 opens the
                // floating dialog, and a later count of 0 disposes it.
                this.WhenAnyValue(x => x.OngoingCallsCount)
                    .Select(ongoingCallsCount => ongoingCallsCount > 0)
                    .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                    .Subscribe(AutoToggleFloatingCallManager)
                    .DisposeWith(disposable);
                
                // Reacts to both the automatic changes from AutoToggleFloatingCallManager and
                // direct changes to IsFloatingCallManagerVisible; false hides the dialog here,
                // instead of disposing it.
                this.WhenAnyValue(x => x.IsFloatingCallManagerVisible)
                    .ObserveOn(RxApp.MainThreadScheduler)
                    .Subscribe(ToggleFloatingCallManager)
                    .DisposeWith(disposable);
            });
            
            
            // Throttle only passes a group after 250 ms without a newer one, so a burst of changes
            // yields just the last group. A null group becomes a null proxy, which HangupCall and
            // ToggleMuteMicrophone treat as nothing to do.
            _callGroupProxySubscribe = _phoneService?.PrimaryCallGroupChanged
                                                     .Throttle(TimeSpan.FromMilliseconds(250))
                                                     .Select(callGroup => callGroup != null ? new CallGroupProxy(callGroup) : null)
                                                     .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                                     .ToPropertyEx(this, x => x.CallGroupProxy);

            _ongoingCallsCountSubscribe = _phoneService?.OngoingCallsCountChanged
                                                        .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                                        .ToPropertyEx(this, x => x.OngoingCallsCount);

            // For each timestamp the old timer is dropped and a new Interval starts, so the
            // duration always refers to the current call. The first value arrives one second after
            // the timestamp changes; for a call connected 90 seconds earlier a tick yields 1
            // minute 30 seconds.
            _connectedTimestampSubscribe = this.WhenAnyValue(x => x.CallGroupProxy!.ConnectedTimestamp)
                                               .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
                                               .Subscribe(connectedTimestamp =>
                                               {
                                                   _callDurationSubscribe?.Dispose();
                                                   _callDurationSubscribe = Observable.Interval(TimeSpan.FromSeconds(1)
                                                                                      , scheduler ?? RxApp.TaskpoolScheduler)
                                                                                      .Select(_ => DateTime.Now - connectedTimestamp)
                                                                                      .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                                                                      .ToPropertyEx(this, x => x.CallDuration);

                                               });

            // Drives whether CommandToggleMuteMicrophone can execute; the hang up command has no
            // such condition.
            var isMutePossible = this.WhenAnyValue(x => x.CallGroupProxy!.PrimaryCallParticipantProxy.IsMutePossible);

            CommandHangupCall = ReactiveCommand.Create(HangupCall);
            CommandToggleMuteMicrophone = ReactiveCommand.Create(ToggleMuteMicrophone, isMutePossible);
        }

        
        /// <summary>
        /// Called with the result of the count check; setting IsFloatingCallManagerVisible here
        /// also triggers the visibility subscription, so both paths act on the same dialog.
        /// </summary>
        private void AutoToggleFloatingCallManager(bool isCallActive)
        {
            IsCallActive = isCallActive;
            IsFloatingCallManagerVisible = isCallActive;

            if (isCallActive)
            {
                _dialogService!.TryOpen<FloatingCallManagerViewModel>();
            }
            else
            {
                _dialogService!.Dispose<FloatingCallManagerViewModel>();
            }
        }


        private void ToggleFloatingCallManager(bool isFloatingCallManagerVisible)
        {
            if (isFloatingCallManagerVisible)
            {
                _dialogService!.TryOpen<FloatingCallManagerViewModel>();
            }
            else
            {
                _dialogService!.Hide<FloatingCallManagerViewModel>();
            }
        }


        /// <summary>
        /// Decides by call state: conference states go to HangupConferenceCall, busy and callback
        /// states remove the callback on busy instead of ending a call, and every other state hangs
        /// up the primary participant.
        /// </summary>
        private void HangupCall()
        {
            if (CallGroupProxy == null)
            {
                return;
            }
            
            switch (CallGroupProxy.UciCallState)
            {
                case UciCallState.CONFERENCE_PENDING:
                case UciCallState.CONFERENCE:
                    HangupConferenceCall();
                    break;

                case UciCallState.DIALING_BUSY:
                case UciCallState.CALLBACK:
                    _phoneService!.RemoveCallbackOnBusy(CallGroupProxy.PrimaryCallParticipantProxy.CallParticipantId);
                    break;

                default:
                    _phoneService!.HangupCall(CallGroupProxy.PrimaryCallParticipantProxy.CallParticipantId);
                    break;
            }
        }


        /// <summary>
        /// Precondition: CallGroupProxy is not null, which HangupCall checks before calling this.
        /// Own conference with admin rights quits it, own conference without admin rights leaves
        /// it, another's conference with admin rights uses the conference hang up, and anything
        /// else is a plain hang up.
        /// </summary>
        private void HangupConferenceCall()
        {
            if (CallGroupProxy!.PrimaryCallParticipantProxy.IsOwnConferenceCall)
            {
                if (CallGroupProxy.IsConferenceAdmin)
                {
                    _phoneService!.QuitConferenceCall(CallGroupProxy.PrimaryCallParticipantProxy.CallParticipantId);
                }
                else
                {
                    _phoneService!.LeaveConferenceCall(CallGroupProxy.PrimaryCallParticipantProxy.CallParticipantId);
                }
            }
            else if (CallGroupProxy.IsConferenceAdmin)
            {
                _phoneService!.HangupConferenceCall(CallGroupProxy.PrimaryCallParticipantProxy.CallParticipantId);
            }
            else
            {
                _phoneService!.HangupCall(CallGroupProxy.PrimaryCallParticipantProxy.CallParticipantId);
            }
        }


        /// <summary>
        /// All flags are read once from the current proxy before deciding, so both branches act on
        /// the same snapshot.
        /// </summary>
        private void ToggleMuteMicrophone()
        {
            if (CallGroupProxy == null)
            {
                return;
            }

            var callId = CallGroupProxy.PrimaryCallParticipantProxy.CallParticipantId;
            var isConferenceAdmin = CallGroupProxy.IsConferenceAdmin;
            var isOwnConferenceCall = CallGroupProxy.PrimaryCallParticipantProxy.IsOwnConferenceCall;
            var isConferenceMuted = CallGroupProxy.PrimaryCallParticipantProxy.IsConferenceMuted;
            var isMuted = CallGroupProxy.PrimaryCallParticipantProxy.IsMuted;

            // A conference admin or own conference flips the conference mute state; otherwise the
            // call's own mute is flipped, for example IsMuted false leads to SetMute with true.
            if (isConferenceAdmin || isOwnConferenceCall)
            {
                _phoneService!.MuteToConference(callId, !isConferenceMuted);
            }
            else
            {
                _phoneService!.SetMute(callId, !isMuted);
            }
        }


        /// <summary>
        /// Activation subscriptions are not released here; WhenActivated disposes them on
        /// deactivation. The duration timer goes first, ahead of the pipelines that create it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _callDurationSubscribe?.Dispose();
                    _callGroupProxySubscribe?.Dispose();
                    _ongoingCallsCountSubscribe?.Dispose();
                    _connectedTimestampSubscribe?.Dispose();
                    
                    CommandHangupCall?.Dispose();
                    CommandToggleMuteMicrophone?.Dispose();
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }
    }
}
