/*
 * Provides hang-up and open-door commands for a door-line call. Open-door plays the participant's
 * door-line DTMF code on the call through IPhoneService.
 */
using System.Reactive;
using ReactiveUI;
using Splat;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions.Base;

namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions;

public class DoorLineCallActionViewModel : DisposableReactiveObject, ICallActionViewModel
{
    #region Fields

    private readonly IPhoneService _phoneService;

    private bool _disposed;

    private readonly string _callParticipantId;
    private readonly string _doorLineDtmfCode;

    #endregion

    #region Properties

    public ReactiveCommand<Unit, Unit> CommandHangup { get; }
    public ReactiveCommand<Unit, Unit> CommandOpenDoor { get; }

    #endregion

    #region Konstruktor

    public DoorLineCallActionViewModel(CallParticipantProxy callParticipantProxy, IPhoneService phoneService = null)
    {
        // The id and the DTMF code are copied into fields here, so later changes on the proxy do
        // not affect these commands, and the proxy is not kept.
        _callParticipantId = callParticipantProxy.CallParticipantId;
        _doorLineDtmfCode = callParticipantProxy.DoorLineDtmfCode;

        // A service passed in is used; otherwise it is resolved from the Locator.
        _phoneService = phoneService ?? Locator.Current.GetService<IPhoneService>();

        CommandHangup = ReactiveCommand.Create(Hangup);
        CommandOpenDoor = ReactiveCommand.Create(OpenDoor);
    }

    #endregion

    #region Methoden

    private void Hangup()
    {
        _phoneService.HangupCall(_callParticipantId);
    }

    private void OpenDoor()
    {
        // Sends the stored code as DTMF tones on this participant's call, using the values
        // captured at construction.
        _phoneService.PlayDtmf(_callParticipantId, _doorLineDtmfCode);
    }

    #endregion

    #region DisposableReactiveObject

    /// <summary>
    /// Releases both commands the first time only, then always calls the base.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                CommandHangup?.Dispose();
                CommandOpenDoor?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }

    #endregion
}
