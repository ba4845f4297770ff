/*
 * Provides a single hang-up command for an outgoing call, which ends it through IPhoneService with
 * the participant's id. The service is taken from the constructor or resolved from the Locator.
 */
using System.Reactive;
using ReactiveUI;
using Splat;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions.Base;

namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions;

public class OutgoingCallActionViewModel : DisposableReactiveObject, ICallActionViewModel
{
    #region Fields

    private readonly IPhoneService _phoneService;

    private bool _disposed;

    /// <summary>
    /// The proxy is kept, so the id is read when HangupCall runs rather than being copied at
    /// construction.
    /// </summary>
    private readonly CallParticipantProxy _callParticipant;

    #endregion

    #region Properties

    public ReactiveCommand<Unit, Unit> HangupCallCommand { get; }

    #endregion

    #region Konstruktor

    public OutgoingCallActionViewModel(CallParticipantProxy callParticipant, IPhoneService phoneService = null)
    {
        _callParticipant = callParticipant;

        _phoneService = phoneService ?? Locator.Current.GetService<IPhoneService>();

        HangupCallCommand = ReactiveCommand.Create(HangupCall);
    }

    #endregion

    #region Hilfsfunktionen

    private void HangupCall()
    {
        _phoneService.HangupCall(_callParticipant.CallParticipantId);
    }

    #endregion

    #region DisposableReactiveObject

    /// <summary>
    /// Only one command is owned here, and it is released on the first disposing call only.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing) HangupCallCommand?.Dispose();

            _disposed = true;
        }

        base.Dispose(disposing);
    }

    #endregion
}
