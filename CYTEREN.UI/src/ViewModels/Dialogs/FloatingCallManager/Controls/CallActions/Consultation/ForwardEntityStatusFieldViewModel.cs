/*
 * Makes an entity status field forward an existing call participant's call to the shown entity on
 * a single click. Its three constructors pass the source entity to the base class and then call
 * Initialize. Initialize stores the participant id, hides all hover buttons and makes the
 * single-click command the same object as the forward command. ForwardCall resolves the
 * destination from the entity's status, preferring its primary phone number over its function key
 * id. Dispose releases that one shared command.
 */
using System.Reactive;
using System.Reactive.Concurrency;
using ReactiveUI;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Models.Uci.FunctionKeys;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.UI.Events;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Controls;

namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions.Consultation;

public class ForwardEntityStatusFieldViewModel : EntityStatusFieldViewModel
{
    private bool _disposed;
    /// <summary>
    /// Participant whose call is forwarded. It is fixed at construction.
    /// </summary>
    private string _callParticipantId;

    public ForwardEntityStatusFieldViewModel(
        string callParticipantId,
        UciUser uciUser,
        IPhoneService? phoneService = null,
        IChatService? chatService = null,
        IScheduler? scheduler = null)
        : base(uciUser, phoneService, chatService, scheduler)
    {
        Initialize(callParticipantId);
    }

    public ForwardEntityStatusFieldViewModel(
        string callParticipantId,
        UciFunctionKey uciFunctionKey,
        IPhoneService? phoneService = null,
        IChatService? chatService = null,
        IScheduler? scheduler = null)
        : base(uciFunctionKey, phoneService, chatService, scheduler)
    {
        Initialize(callParticipantId);
    }

    public ForwardEntityStatusFieldViewModel(
        string callParticipantId,
        ResolvedContact resolvedContact,
        IPhoneService? phoneService = null,
        IChatService? chatService = null)
        : base(resolvedContact, phoneService, chatService)
    {
        Initialize(callParticipantId);
    }

    private void Initialize(string callParticipantId)
    {
        _callParticipantId = callParticipantId;
        IsSingleClickExecuteActive = true;
        IsDoubleClickExecuteActive = false;
        TransparentBackgroundRequired = true;
        // All hover buttons are hidden, so clicking the field is the only way to act on it.
        HoverButtonsVisible = false;
        ForwardCallCommand = ReactiveCommand.Create(ForwardCall);

        // Both properties hold one command instance, which is why Dispose disposes only
        // ForwardCallCommand.
        CommandSingleClick = ForwardCallCommand;
    }

    private void ForwardCall()
    {
        var phoneNumber = EntityStatusViewModel.PrimaryPhoneNumber;
        var functionKeyId = EntityStatusViewModel.FunctionKeyId;
        // A null or empty PrimaryPhoneNumber makes FunctionKeyId the destination; any non-empty
        // number wins.
        var destination = string.IsNullOrEmpty(phoneNumber) ? functionKeyId : phoneNumber;
        PhoneService.Forward(_callParticipantId, destination, PhoneNumberSource.Unknown);
    }

    /// <summary>
    /// Guarded by _disposed so the command is disposed once; base.Dispose runs on every call.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (_disposed == false)
        {
            if (disposing)
            {
                ((ReactiveCommand<Unit, Unit>)ForwardCallCommand)?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
