/*
 * Offers hang-up, resume-or-answer and mute-toggle commands for one participant of an active call,
 * and sends each one to IPhoneService with that participant's id. The service comes from the
 * constructor or, when that argument is null, from Splat's Locator. The resume-or-answer and mute
 * commands are enabled through WhenAnyValue on the participant proxy's flags, so they follow those
 * flags as the proxy reports changes. Hang-up has no condition and chooses its phone call from
 * UciCallState and the conference roles.
 */
using System.Reactive;
using ReactiveUI;
using Splat;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions.Base;

namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions;

public class ActiveCallActionViewModel : DisposableReactiveObject, ICallActionViewModel
{
    #region Fields

    private readonly IPhoneService _phoneService;

    private bool _disposed;

    #endregion

    #region Properties

    public CallGroupProxy CallGroupProxy { get; }
    public CallParticipantProxy CallParticipant { get; }

    public ReactiveCommand<Unit, Unit> HangupCallCommand { get; }
    public ReactiveCommand<Unit, Unit> ResumeOrAnswerCallCommand { get; }
    public ReactiveCommand<Unit, Unit> ToggleMuteMicrophoneCommand { get; }

    #endregion

    #region Konstruktoren

    public ActiveCallActionViewModel(CallGroupProxy callGroupProxy, CallParticipantProxy callParticipant,
        IPhoneService phoneService = null)
    {
        // A passed service takes precedence, and the Locator is consulted only when none is given.
        _phoneService = phoneService ?? Locator.Current.GetService<IPhoneService>();

        CallGroupProxy = callGroupProxy;
        CallParticipant = callParticipant;

        var canToggleMuteAction = this.WhenAnyValue(x => x.CallParticipant.IsMutePossible);
        // Combines both flags through CanResumeOrAnswerCall; for example, resume false and answer
        // true give true, which enables the command.
        var canResumeOrAnswerObservable = this.WhenAnyValue(
            x => x.CallParticipant.IsResumeCallPossible,//0
            x => x.CallParticipant.IsAnswerCallPossible,//1
            CanResumeOrAnswerCall);

        HangupCallCommand = ReactiveCommand.Create(HangupCall);

        ResumeOrAnswerCallCommand = ReactiveCommand.Create(ResumeOrAnswerCall, canResumeOrAnswerObservable);

        ToggleMuteMicrophoneCommand = ReactiveCommand.Create(ToggleMuteMicrophone, canToggleMuteAction);
    }

    #endregion

    #region Hilfsfunktionen

    private bool CanResumeOrAnswerCall(bool isResumeCallPossible, bool isAnswerCallPossible)
    {
        return isResumeCallPossible || isAnswerCallPossible;
    }

    private void HangupCall()
    {
        // Conference states go to the conference-specific hang-up, reserved-busy states cancel the
        // callback-on-busy instead of ending a call, and every other state ends the call with
        // HangupCall.
        switch (CallParticipant.UciCallState)
        {
            case UciCallState.Conferenced:
            case UciCallState.ConferencedHold:
                HangupConferenceCall();
                break;
            case UciCallState.ReservedBusy:
            case UciCallState.ReservedBusyHold:
                _phoneService.RemoveCallbackOnBusy(CallParticipant.CallParticipantId);
                break;
            default:
                _phoneService.HangupCall(CallParticipant.CallParticipantId);
                break;
        }
    }

    private void HangupConferenceCall()
    {
        // The own-conference check comes first: in that case the participant's own admin flag
        // chooses between quitting and leaving. Only for other conferences does the group's
        // IsConferenceAdmin choose between a conference hang-up and a plain one.
        if (CallParticipant.IsOwnConferenceCall)
        {
            if (CallParticipant.IsConferenceAdmin)
                _phoneService.QuitConferenceCall(CallParticipant.CallParticipantId);
            else
                _phoneService.LeaveConferenceCall(CallParticipant.CallParticipantId);

            return;
        }

        if (CallGroupProxy.IsConferenceAdmin) 
            _phoneService.HangupConferenceCall(CallParticipant.CallParticipantId);
        else 
            _phoneService.HangupCall(CallParticipant.CallParticipantId);
    }

    private void ResumeOrAnswerCall()
    {
        // Resume takes priority, so when both flags are true only Resume is called; when both are
        // false nothing is sent.
        if (CallParticipant.IsResumeCallPossible) _phoneService.Resume(CallParticipant.CallParticipantId);
        else if (CallParticipant.IsAnswerCallPossible) _phoneService.AnswerCall(CallParticipant.CallParticipantId);
    }

    private void ToggleMuteMicrophone()
    {
        // Sends the negation of the current state, so a muted participant (IsMuted true) gets
        // SetMute(id, false).
        _phoneService.SetMute(CallParticipant.CallParticipantId, !CallParticipant.IsMuted);
    }

    #endregion

    #region DisposableReactiveObject

    /// <summary>
    /// Releases the three commands once; base.Dispose runs on every call.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                HangupCallCommand?.Dispose();
                ResumeOrAnswerCallCommand?.Dispose();
                ToggleMuteMicrophoneCommand?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }

    #endregion
}
