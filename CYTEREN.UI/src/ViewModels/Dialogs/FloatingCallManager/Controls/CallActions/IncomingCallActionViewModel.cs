/*
 * Provides answer and reject commands for an incoming call. When the participant is in the
 * VoicemailBox state, answering takes the caller out of the voicemail box instead of taking a
 * normal call. The answer command is enabled through WhenAnyValue on the proxy's answer and grab
 * flags. Reject ends the call with HangupCall. The phone service comes from the constructor or
 * from the Locator.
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

public class IncomingCallActionViewModel : DisposableReactiveObject, ICallActionViewModel
{
    #region Fields

    private readonly IPhoneService _phoneService;

    private bool _disposed;

    #endregion

    #region Properties

    public CallParticipantProxy CallParticipant { get; }

    public ReactiveCommand<Unit, Unit> AnswerCallCommand { get; }
    public ReactiveCommand<Unit, Unit> RejectCallCommand { get; }

    #endregion

    #region Konstruktor

    public IncomingCallActionViewModel(CallParticipantProxy callParticipant, IPhoneService phoneService = null)
    {
        CallParticipant = callParticipant;

        _phoneService = phoneService ?? Locator.Current.GetService<IPhoneService>();

        // Recomputed whenever either flag changes; CanAnswerCall reads UciCallState directly at
        // that moment to decide which flag applies.
        var canAnswerCallObservable = this.WhenAnyValue(
            x => x.CallParticipant.IsAnswerCallPossible,
            x => x.CallParticipant.IsGrabVoicemailBoxCallPossible,
            CanAnswerCall);

        AnswerCallCommand = ReactiveCommand.Create(AnswerCall, canAnswerCallObservable);
        RejectCallCommand = ReactiveCommand.Create(RejectCall);
    }

    #endregion

    #region Hilfsfunktionen

    private bool CanAnswerCall(bool isAnswerCallPossible, bool isGrabVoicemailBoxCallPossible)
    {
        // Example: in the VoicemailBox state with answer true and grab false, the result is false
        // and the answer command is disabled.
        if (CallParticipant.UciCallState == UciCallState.VoicemailBox)
            return isGrabVoicemailBoxCallPossible;

        return isAnswerCallPossible;
    }

    private void AnswerCall()
    {
        // Mirrors the choice in CanAnswerCall, so the action matches the flag that enabled the
        // command.
        if (CallParticipant.UciCallState == UciCallState.VoicemailBox)
            _phoneService.GrabVoicemailBoxCaller(CallParticipant.CallParticipantId);
        else
            _phoneService.AnswerCall(CallParticipant.CallParticipantId);
    }

    private void RejectCall()
    {
        // Rejecting uses the same HangupCall as ending a call, with the participant's id.
        _phoneService.HangupCall(CallParticipant.CallParticipantId);
    }

    #endregion

    #region DisposableReactiveObject

    /// <summary>
    /// Disposes both commands once; base.Dispose runs on every call.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                AnswerCallCommand?.Dispose();
                RejectCallCommand?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }

    #endregion
}
