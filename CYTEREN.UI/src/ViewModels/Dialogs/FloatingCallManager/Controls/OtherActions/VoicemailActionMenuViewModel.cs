/*
 * Lets the user pick one of the mailboxes known to the voicemail list service and send a ringing
 * call there. The mailbox list is read once in the constructor, and the current selection decides
 * whether the transfer command can run. Only the participant id is kept, not a proxy of the call.
 */
using System.Collections.Generic;
using System.Reactive;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions.Base;

namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions;

/// <summary>
/// The voicemail menu of a ringing call: hands the caller to one of the user's mailboxes.
/// </summary>
public class VoicemailActionMenuViewModel : CallGroupActionMenuViewModel
{
    private readonly IPhoneService _phoneService;
    private readonly string _callParticipantId;

    private bool _disposed;

    public List<UciMailbox> Mailboxes { get; }

    [Reactive]
    public UciMailbox? SelectedMailbox { get; set; }

    public ReactiveCommand<Unit, Unit> TransferToVoicemailCommand { get; }

    public VoicemailActionMenuViewModel(string callParticipantId, IPhoneService? phoneService = null,
        IUciVoicemailListService? uciVoicemailListService = null)
    {
        _callParticipantId = callParticipantId;
        _phoneService = phoneService ?? Locator.Current.GetService<IPhoneService>()!;
        uciVoicemailListService ??= Locator.Current.GetService<IUciVoicemailListService>();

        // If there is no voicemail list service, or it has no mailbox list, Mailboxes is an empty
        // list and the command stays disabled until a mailbox is selected.
        Mailboxes = uciVoicemailListService?.MailboxInfos ?? new List<UciMailbox>();

        // Enabled exactly while a mailbox is selected.
        var canTransfer = this.WhenAnyValue(x => x.SelectedMailbox, (UciMailbox? mailbox) => mailbox != null);
        TransferToVoicemailCommand = ReactiveCommand.Create(TransferToVoicemail, canTransfer);
    }

    private void TransferToVoicemail()
    {
        // Repeats the check so that a direct call with no selection does nothing.
        if (SelectedMailbox != null)
        {
            _phoneService.TransferToVoicemail(_callParticipantId, SelectedMailbox.MailboxId);
        }
    }

    /// <summary>
    /// Disposes the command only on an explicit dispose, and only once; the base is always called.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                TransferToVoicemailCommand.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
