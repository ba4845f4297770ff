/*
 * Holds the DTMF digits and the transfer destination typed for one call participant, and turns
 * them into phone service calls. Each command's can-execute follows these text properties. DTMF
 * also needs the participant proxy to report that playing is possible, while transfer only needs a
 * destination. The phone service comes from the Splat locator when none is passed in.
 */
using System.Reactive;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions.Base;

namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions;

/// <summary>
/// The further actions on a call: sends touch-tones into it, and transfers it to a number without
/// consultation.
/// </summary>
public class ExtrasActionMenuViewModel : CallGroupActionMenuViewModel
{
    private readonly IPhoneService _phoneService;

    private bool _disposed;

    public CallParticipantProxy CallParticipant { get; }

    [Reactive]
    public string DtmfDigits { get; set; } = string.Empty;

    [Reactive]
    public string TransferDestination { get; set; } = string.Empty;

    public ReactiveCommand<Unit, Unit> PlayDtmfCommand { get; }

    public ReactiveCommand<Unit, Unit> TransferCallCommand { get; }

    public ExtrasActionMenuViewModel(CallParticipantProxy callParticipant, IPhoneService? phoneService = null)
    {
        CallParticipant = callParticipant;
        _phoneService = phoneService ?? Locator.Current.GetService<IPhoneService>()!;

        // Re-evaluated whenever the proxy's IsPlayDtmfPossible or the digits change. For example,
        // possible with "12#" enables the command, while possible with an empty string, or not
        // possible with "12#", disables it.
        var canPlayDtmf = this.WhenAnyValue(x => x.CallParticipant.IsPlayDtmfPossible, x => x.DtmfDigits,
            (isPlayDtmfPossible, digits) => isPlayDtmfPossible && !string.IsNullOrEmpty(digits));
        var canTransferCall = this.WhenAnyValue(x => x.TransferDestination)
            .Select(destination => !string.IsNullOrEmpty(destination));

        PlayDtmfCommand = ReactiveCommand.Create(PlayDtmf, canPlayDtmf);
        TransferCallCommand = ReactiveCommand.Create(TransferCall, canTransferCall);
    }

    private void PlayDtmf()
    {
        _phoneService.PlayDtmf(CallParticipant.CallParticipantId, DtmfDigits);
        // Clearing the digits after sending disables the command again until new digits are typed.
        DtmfDigits = string.Empty;
    }

    private void TransferCall()
    {
        // The destination stays in the field after the transfer, and the number is tagged as
        // manually entered.
        _phoneService.TransferCall(CallParticipant.CallParticipantId, TransferDestination, PhoneNumberSource.Manual);
    }

    /// <summary>
    /// Disposes both commands only on an explicit dispose, and only once; the base is always
    /// called.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                PlayDtmfCommand.Dispose();
                TransferCallCommand.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
