/*
 * Makes an entity status field act on one existing call participant. A single click places a
 * consultation call from that participant to the shown entity, and the forward hover button
 * forwards the participant's call to it. Each of the three constructors hands its source entity
 * (user, function key or resolved contact) to the base class and then runs Initialize. Initialize
 * stores the participant id and sets the base's click and hover flags. Both actions pick their
 * target through GetDestination, and Dispose releases the two commands Initialize created.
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

public class ConsultationEntityStatusFieldViewModel : EntityStatusFieldViewModel
{
    private bool _disposed;

    /// <summary>
    /// Id of the call participant the actions apply to. It is fixed at construction and passed to
    /// every PhoneService call.
    /// </summary>
    private string _callParticipantId;

    public ConsultationEntityStatusFieldViewModel(
        string callParticipantId,
        UciUser uciUser,
        IPhoneService? phoneService = null,
        IChatService? chatService = null,
        IScheduler? scheduler = null)
        : base(uciUser, phoneService, chatService, scheduler)
    {
        Initialize(callParticipantId);
    }

    public ConsultationEntityStatusFieldViewModel(
        string callParticipantId,
        UciFunctionKey uciFunctionKey,
        IPhoneService? phoneService = null,
        IChatService? chatService = null,
        IScheduler? scheduler = null)
        : base(uciFunctionKey, phoneService, chatService, scheduler)
    {
        Initialize(callParticipantId);
    }

    /// <summary>
    /// Unlike the other two constructors, this one passes no scheduler on to the base.
    /// </summary>
    public ConsultationEntityStatusFieldViewModel(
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
        // Only a single click runs CommandSingleClick, because double click execution is switched
        // off.
        IsSingleClickExecuteActive = true;
        IsDoubleClickExecuteActive = false;
        TransparentBackgroundRequired = true;
        // Of the hover buttons, only forwarding stays visible; placing a call and showing the
        // related chat are hidden.
        HidePlaceCallHoverButton = true;
        HideShowRelatedChatHoverButton = true;
        HideForwardHoverButton = false;
        ForwardCallCommand = ReactiveCommand.Create(ForwardCall);

        // A single click places a consultation call to the destination for the stored participant.
        CommandSingleClick = ReactiveCommand.Create(ConsultationCall);
    }

    private void ConsultationCall()
    {
        // The destination comes first here, while Forward takes the participant id first.
        PhoneService.PlaceConsultationCall(GetDestination(), _callParticipantId, PhoneNumberSource.Unknown);
    }

    private void ForwardCall()
    {
        PhoneService.Forward(_callParticipantId, GetDestination(), PhoneNumberSource.Unknown);
    }

    /// <summary>
    /// Prefers the entity's primary phone number and falls back to its function key id when the
    /// number is null or empty. For example, an empty PrimaryPhoneNumber with a FunctionKeyId set
    /// returns the key id. The key id is returned unchecked, so it can itself be null or empty.
    /// </summary>
    private string GetDestination()
    {
        var phoneNumber = EntityStatusViewModel.PrimaryPhoneNumber;
        var functionKeyId = EntityStatusViewModel.FunctionKeyId;

        if (!string.IsNullOrEmpty(phoneNumber))
        {
            return phoneNumber;
        }

        return functionKeyId;
    }

    /// <summary>
    /// The casts rely on Initialize having stored ReactiveCommand&lt;Unit, Unit&gt; instances in
    /// both properties. The flag makes repeated calls skip the command disposal, while base.Dispose
    /// still runs on each call.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (_disposed == false)
        {
            if (disposing)
            {
                ((ReactiveCommand<Unit, Unit>)ForwardCallCommand)?.Dispose();
                ((ReactiveCommand<Unit, Unit>)CommandSingleClick)?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
