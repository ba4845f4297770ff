/*
 * Builds the read-only card dialog for one address book entry. The async Instance factory fetches
 * the entry details, looks up the related user state when the entry has a positive account id, and
 * passes both to the private constructor. The constructor falls back to Splat's locator for
 * missing services. It picks a user-bound or address-book status and enables each of the four
 * commands from a field of the current details. The edit dialog it opens keeps a reference back to
 * this card and can later swap in refreshed details and set WasEdited. Because the details
 * property is reactive, the command states then re-evaluate.
 */
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using NLog;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.Account;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Rest.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Base;
using Splat;
using SolvaRia.Utils.Utils;
using CYTEREN.Utils;
using CYTEREN.UI.Models;

namespace CYTEREN.UI.ViewModels.Widgets.AddressBook.Dialogs;

public class AddressBookCardViewModel : DialogViewModel
{
    private readonly IPhoneService _phoneService;
    private readonly IChatService _chatService;
    private readonly IDialogService _dialogService;
    private bool _disposed;

    private readonly List<AddressBookTag> _addressBookTags;
    private AddressBookEditCardViewModel _addressBookEditCard;

    [Reactive] public AddressBookEntryDetails? AddressBookEntryDetails { get; set; }

    public EntityStatusViewModel? EntityStatus { get; set; }

    public bool WasEdited { get; set; }

    public ReactiveCommand<string, Unit> PlaceCallCommand { get; }
    public ReactiveCommand<Unit, Unit> ShowRelatedChatCommand { get; }
    public ReactiveCommand<string, Unit> SendEmailCommand { get; }
    public ReactiveCommand<Unit, Unit> OpenEditModeCommand { get; }

    private AddressBookCardViewModel(
        AddressBookEntryDetails addressBookEntryDetails,
        List<AddressBookTag> addressBookTags,
        UciUser? uciUser,
        IPhoneService? phoneService = null, 
        IChatService? chatService = null,
        IDialogService? dialogService = null)
    {
        // Services not passed in come from the Splat locator; the ! only silences the nullable
        // warning, and nothing here checks that a registration was found.
        _phoneService = phoneService ?? Locator.Current.GetService<IPhoneService>()!;
        _chatService = chatService ?? Locator.Current.GetService<IChatService>()!;
        _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>()!;

        AddressBookEntryDetails= addressBookEntryDetails;
        // With no resolved user the status belongs to the address-book group; with a user it is
        // bound to that user's state in the user group.
        EntityStatus = uciUser is null 
            ? new EntityStatusViewModel(EntityStatusGroup.AddressBook) 
            : new EntityStatusViewModel(uciUser, EntityStatusGroup.User);
        _addressBookTags = addressBookTags;
        
        // The path starts at the reactive details property, so replacing the whole details object
        // (as the edit dialog does) re-emits each of these availability values.
        var isPhoneNumberAvailable = this.WhenAnyValue(x => x.AddressBookEntryDetails!.DefaultPhoneNumber, 
            phoneNumber => !string.IsNullOrEmpty(phoneNumber));
        
        var isJabberIdAvailable = this.WhenAnyValue(x => x.AddressBookEntryDetails!.JabberId, 
            jabberId => !string.IsNullOrEmpty(jabberId));
        
        var isEmailAddressAvailable = this.WhenAnyValue(x => x.AddressBookEntryDetails!.DefaultEmailAddress, 
            emailAddress => !string.IsNullOrEmpty(emailAddress));
        
        var isEditable = this.WhenAnyValue(x => x.AddressBookEntryDetails!.Editable);

        // Enablement only checks DefaultPhoneNumber; the number actually dialled is the command
        // parameter supplied by the caller, and likewise for the email command.
        PlaceCallCommand = ReactiveCommand.Create<string>(PlaceCall, isPhoneNumberAvailable);
        ShowRelatedChatCommand = ReactiveCommand.CreateFromTask(ShowRelatedChatAsync, isJabberIdAvailable);
        SendEmailCommand = ReactiveCommand.Create<string>(SendEmail, isEmailAddressAvailable);
        OpenEditModeCommand = ReactiveCommand.Create(OpenEditMode, isEditable);
    }

    /// <summary>
    /// Awaits the details first because the user lookup needs their AccountId; exceptions from
    /// either call reach the caller, since nothing here catches them.
    /// </summary>
    public static async Task<AddressBookCardViewModel> Instance(
        string contactId,
        List<AddressBookTag> addressBookTags,
        IRestContactsService? restContactsService = null,
        IPhoneService? phoneService = null,
        IUciUserStateService? uciUserStateService = null)
    {
        restContactsService ??= Locator.Current.GetService<IRestContactsService>()!;
        uciUserStateService ??= Locator.Current.GetService<IUciUserStateService>()!;
        
        var addressBookEntryDetails = 
            await restContactsService.GetAddressBookEntryDetailsAsync(contactId, false);
        var uciUser = 
            await CreateUciUserAsync(addressBookEntryDetails, uciUserStateService);
        
        return new AddressBookCardViewModel(addressBookEntryDetails, addressBookTags, uciUser,phoneService);
    }

    private static async Task<UciUser?> CreateUciUserAsync(
        AddressBookEntryDetails? addressBookEntryDetails,
        IUciUserStateService uciUserStateService)
    {
        var accountId = addressBookEntryDetails?.AccountId;
        // A missing id (no details, or no account) or a non-positive account id skips the lookup.
        if (!accountId.HasValue || accountId.Value <= 0)
        {
            return null;
        }
        
        // GetValueOrDefault cannot fall back here because the guard above ensured a positive
        // value; for example, AccountId 42 is looked up, while 0 or null returned null earlier.
        var uciUserState = await uciUserStateService.GetUciUserStateAsync(accountId.GetValueOrDefault(), true);

        // A missing state also yields null, so the card shows an address-book status instead of a
        // user status.
        return uciUserState is null
            ? null
            : new UciUser(new UciUserData(addressBookEntryDetails!), uciUserState);
    }

    private void PlaceCall(string phoneNumber)
    {
        // The tracking event is sent before the call is placed.
        TrackingUtils.TrackEvent(TrackedEvent.MakePhoneCall, "Source", "AddressBook");
        _phoneService.PlaceCallWithPhone(phoneNumber, string.Empty, PhoneNumberSource.AddressBook, "");
    }

    private async Task ShowRelatedChatAsync()
    {
        var jabberId = AddressBookEntryDetails!.JabberId;
        // Re-checks the id because the details can be replaced between the command's enablement
        // check and its execution.
        if (string.IsNullOrEmpty(jabberId))
        {
            return;
        }

        await _chatService.OpenPeer2PeerChatSessionAsync(jabberId, true, false, true);
    }

    private void SendEmail(string email)
    {
        ProcessUtils.OpenEmail(email, string.Empty, string.Empty);
    }

    private void OpenEditMode()
    {
        // Passes this card and its own details object so the edit dialog can push refreshed
        // details back; false marks an existing contact, so saving updates rather than creates.
        _addressBookEditCard = new AddressBookEditCardViewModel(this,AddressBookEntryDetails!, _addressBookTags, false);
        _dialogService.Open(_addressBookEditCard);
    }

    protected override void Dispose(bool disposing)
    {
        // The flag makes repeated Dispose calls release the children only once, while the base
        // class is still called every time.
        if (!_disposed)
        {
            if (disposing)
            {
                PlaceCallCommand?.Dispose();
                ShowRelatedChatCommand?.Dispose();
                SendEmailCommand?.Dispose();
                OpenEditModeCommand?.Dispose();
                EntityStatus?.Dispose();
                AddressBookEntryDetails?.Dispose();
                _addressBookEditCard?.Dispose();
                EntityStatus = null;
                // Setting the reactive property to null raises a change notification, which the
                // command availability pipelines observe.
                AddressBookEntryDetails = null;
                _addressBookEditCard = null;
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
