/*
 * Provides hang-up and join commands for a conference participant whose call is not currently
 * active, passing the proxy's id to IPhoneService. Neither command has a can-execute condition.
 * Hang-up applies the same own-conference and admin rules as the active-call actions. Here,
 * however, the participant's own IsConferenceAdmin decides both branches.
 */
using System.Reactive;
using ReactiveUI;
using Splat;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions.Base;

namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions;

public class ConferenceInactiveCallActionViewModel : DisposableReactiveObject, ICallActionViewModel
{
    #region Fields

    private readonly IPhoneService _phoneService;

    private bool _disposed;

    /// <summary>
    /// The proxy itself is kept, so id and flags are read when a command runs, not when this view
    /// model is constructed.
    /// </summary>
    private readonly CallParticipantProxy _callParticipantProxy;

    #endregion

    #region Properties

    public ReactiveCommand<Unit, Unit> CommandHangupConferenceCall { get; }
    public ReactiveCommand<Unit, Unit> CommandJoinConference { get; }

    #endregion

    #region Konstruktor

    public ConferenceInactiveCallActionViewModel(CallParticipantProxy callParticipantProxy, IPhoneService phoneService = null)
    {
        _phoneService = phoneService ?? Locator.Current.GetService<IPhoneService>();
        _callParticipantProxy = callParticipantProxy;

        CommandHangupConferenceCall = ReactiveCommand.Create(HangupConferenceCall);
        CommandJoinConference = ReactiveCommand.Create(JoinConference);
    }

    #endregion

    #region Command

    private void HangupConferenceCall()
    {
        var id = _callParticipantProxy.CallParticipantId;
        var isAdmin = _callParticipantProxy.IsConferenceAdmin;

        // For an own conference, an admin quits and a non-admin leaves; otherwise an admin hangs
        // up the conference and a non-admin hangs up only its own call.
        if (_callParticipantProxy.IsOwnConferenceCall)
        {
            if (isAdmin)
                _phoneService.QuitConferenceCall(id);
            else
                _phoneService.LeaveConferenceCall(id);
            return;
        }

        if (isAdmin)
            _phoneService.HangupConferenceCall(id);
        else
            _phoneService.HangupCall(id);
    }

    /// <summary>
    /// Joins the conference identified by the participant's current id.
    /// </summary>
    private void JoinConference()
    {
        _phoneService.JoinConference(_callParticipantProxy.CallParticipantId);
    }

    #endregion

    #region DisposableReactiveObject

    /// <summary>
    /// Disposes both commands once, then defers to the base.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                CommandHangupConferenceCall?.Dispose();
                CommandJoinConference?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }

    #endregion
}
