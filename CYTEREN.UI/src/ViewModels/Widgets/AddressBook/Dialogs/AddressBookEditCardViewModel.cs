/*
 * Drives the dialog that creates or edits an address book entry. There are three ways in: the
 * public constructor used by the card, which passes itself so results flow back; an Instance that
 * loads an entry by id and returns null on failure; and an Instance that builds a new entry from a
 * name and number and opens it directly. Submitting is allowed while the details report no errors.
 * It reduces the tags to the selected one and saves through the REST service, showing a message if
 * the save fails. For existing contacts, submit, cancel and close each re-fetch the entry and hand
 * it to the originating card before the edit dialogs are disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using NLog;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CYTEREN.Domain.Models.Phone;
using SolvaRia.Utils.Utils;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Rest.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Base;
using CYTEREN.UI.ViewModels.Dialogs.Messages;
using Splat;

namespace CYTEREN.UI.ViewModels.Widgets.AddressBook.Dialogs;

public class AddressBookEditCardViewModel : DialogViewModel
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    private readonly IRestContactsService _restContactsService;
    private readonly AddressBookCardViewModel? _addressBookCard;
    private readonly IDialogService _dialogService;
    private bool _disposed;
    /// <summary>
    /// Chooses create versus update in the save call, picks the failure message, and makes submit,
    /// cancel and close skip the refresh for new contacts.
    /// </summary>
    private readonly bool _isNewContact;

    [Reactive]
    public AddressBookTag SelectedAddressBookTag { get; set; }
    public AddressBookEntryDetails AddressBookEntryDetails { get; set; }
    public List<AddressBookTag> AddressBookTags { get; set; }
    public List<AnchorViewModel> Anchors { get; set; }
        
    public override ReactiveCommand<Unit, Unit> SubmitAsyncCommand { get; }
    
    public AddressBookEditCardViewModel(
        AddressBookCardViewModel? addressBookCard,
        AddressBookEntryDetails addressBookEntryDetails,
        List<AddressBookTag> addressBookTags, 
        bool isNewContact,
        IRestContactsService? restContactsService = null,
        IDialogService? dialogService = null)
    {
        _restContactsService = restContactsService ?? Locator.Current.GetService<IRestContactsService>()!;
        _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>()!;

        _addressBookCard = addressBookCard;
        _isNewContact = isNewContact;
        AddressBookEntryDetails = addressBookEntryDetails;
        AddressBookTags = addressBookTags;
        // Only one tag is edited: with existing tags [Work, Family] the selection starts as Work,
        // and saving leaves the entry with just the selected tag.
        SelectedAddressBookTag = addressBookEntryDetails.Tags.Any()
            ? addressBookEntryDetails.Tags.First()
            : AddressBookTag.All;
        // Anchors are built once from the blocks present at construction and are not rebuilt if
        // blocks change later.
        Anchors = GenerateAnchors();
        
        // The save command is enabled only while the details report no validation errors.
        var canSubmit = this.WhenAnyValue(x => x.AddressBookEntryDetails.HasErrors, 
            hasErrors => !hasErrors);
        
        SubmitAsyncCommand = ReactiveCommand.CreateFromTask(SubmitAsync, canSubmit);
    }
    
    /// <summary>
    /// A failed fetch is logged and turns into a null result, so callers must check it; no card
    /// reference is passed, so saves are not pushed back to any card.
    /// </summary>
    public static async Task<AddressBookEditCardViewModel?> Instance(
        string contactId, 
        List<AddressBookTag> addressBookTags, 
        bool isNewContact,
        IRestContactsService? restContactsService = null)
    {
        restContactsService ??= Locator.Current.GetService<IRestContactsService>()!;
        
        AddressBookEntryDetails? addressBookEntryDetails;
        try
        {
            addressBookEntryDetails = 
                await restContactsService?.GetAddressBookEntryDetailsAsync(contactId, false)!;
        }
        catch (Exception ex)
        {
            Logger.Error(ex);
            return null;
        }

        return new AddressBookEditCardViewModel(null, addressBookEntryDetails!, addressBookTags, isNewContact, restContactsService);
    }
    
    /// <summary>
    /// Returns nothing; the dialog is opened here, and every failure along the way is logged and
    /// swallowed without showing a dialog.
    /// </summary>
    public static async Task Instance(
        string name,
        string number, 
        bool useCallerIdSource,
        IRestContactsService? restContactsService = null,
        IPhoneNumberConverterService? phoneNumberConverterService = null,
        IDialogService? dialogService = null)
    {
        restContactsService ??= Locator.Current.GetService<IRestContactsService>()!;
        phoneNumberConverterService ??= Locator.Current.GetService<IPhoneNumberConverterService>()!;
        dialogService ??= Locator.Current.GetService<IDialogService>()!;

        try
        {
            var addressBookTags = await restContactsService.GetAddressBookTagsAsync();
        
            var phoneNumberSource = useCallerIdSource 
                ? PhoneNumberSource.CallerId
                : PhoneNumberSource.Manual;
            // The source chosen above tells the converter how to clean the raw number before the
            // entry construct is created.
            var cleanedNumber = phoneNumberConverterService.CleanAndFixDialString(number, phoneNumberSource);
            var addressBookEntryConstruct = 
                await restContactsService.CreateAddressBookEntryConstructAsync(name, cleanedNumber, null, true);

            await Task.Run(() =>
            {
                // If the construct matched an existing contact, isNewContact is false and saving
                // updates that contact instead of creating a duplicate.
                var viewModel = new AddressBookEditCardViewModel(null, addressBookEntryConstruct, addressBookTags, !addressBookEntryConstruct.IsExistingContact, restContactsService,
                    dialogService)
                {
                    IsDialog = false
                };
                dialogService.Open(viewModel);
            });
        }
        catch (Exception ex)
        {
            Logger.Error(ex);
        }
    }

    // NOTE : this is actually CreateOrUpdate
    protected override async Task<bool> SubmitAsyncEx()
    {
        // Clear followed by Add keeps exactly one tag on the entry before it is sent.
        AddressBookEntryDetails.Tags.Clear();
        AddressBookEntryDetails.Tags.Add(SelectedAddressBookTag);
        if (!await _restContactsService.CreateOrUpdateAddressBookEntryDetailsAsync(AddressBookEntryDetails,_isNewContact))
        {
            await _dialogService.OpenDialogAsync(
                new MessageViewModel(
                    string.Empty,
                    _isNewContact
                        ? LocalizationResource.AddressBookFailedCreateContact
                        : LocalizationResource.AddressBookFailedUpdateContact));
            
            // A failed save returns false before the refresh and cleanup steps, after the user has
            // seen the message.
            return false;
        }

        if (!_isNewContact)
        {
            // Existing contacts are re-fetched so the card shows the saved server state.
            await RefreshDetails();    
        }
        
        CleanUpDialog();
              
        return await base.SubmitAsyncEx();
    }
    
    /// <summary>
    /// Cancel and close also re-fetch because the card shared its own details object with this
    /// dialog; the fresh server copy replaces any unsaved edits the card would otherwise show.
    /// </summary>
    protected override async Task<bool> CancelAsyncEx()
    {
        if (!_isNewContact)
        {
            await RefreshDetails();
        }
        
        CleanUpDialog();
        
        return true;
    }

    protected override async Task<bool> CloseAsyncEx()
    {
        if (!_isNewContact)
        {
            await RefreshDetails();
        }
        
        CleanUpDialog();
        
        return true;
    }

    /// <summary>
    /// The first anchor is always the tag chooser, followed by one anchor per block. A block key
    /// such as "Contact.Phone" is looked up as "Contact_Phone", and BlockName is used when no
    /// localized string is found.
    /// </summary>
    private List<AnchorViewModel> GenerateAnchors()
    {
        var anchorViewModels = new List<AnchorViewModel>()
        {
            new(LocalizationResource.AddressBookChooseTagTitle, null)
        };
        anchorViewModels.AddRange(AddressBookEntryDetails.Blocks.Select(addressBookEntryBlock =>
        {
            var localizedTitle = LocalizationResource.ResourceManager.GetString(
                addressBookEntryBlock.BlockResourceKey.Replace('.', '_'),
                LocalizationResource.Culture);

            return new AnchorViewModel(string.IsNullOrEmpty(localizedTitle)
                ? addressBookEntryBlock.BlockName
                : localizedTitle, null);
        }));
        return anchorViewModels;
    }
    
    private async Task RefreshDetails()
    {
        // Fetches by the entry's Id; the refreshed object is only kept if a card is attached.
        ReopenCard(await _restContactsService.GetAddressBookEntryDetailsAsync(
            AddressBookEntryDetails.Id, true));
    }
    
    private void ReopenCard(AddressBookEntryDetails addressBookEntryDetails)
    {
        // Dialogs opened through the static Instance methods have no card, so the refreshed
        // details are dropped.
        if (_addressBookCard is null)
        {
            return;
        }
        
        _addressBookCard.WasEdited = true;
        // Assigning the card's reactive property updates its bindings and re-evaluates its command
        // availability.
        _addressBookCard.AddressBookEntryDetails = addressBookEntryDetails;
    }

    private void CleanUpDialog()
    {
        // Asks the dialog service to dispose open dialogs of this view-model type, which is the
        // last step of submit, cancel and close.
        _dialogService.Dispose<AddressBookEditCardViewModel>();
    }

    protected override void Dispose(bool disposing)
    {
        // The flag makes repeated Dispose calls release the command and details only once, while
        // the base class is still called every time.
        if (!_disposed)
        {
            if (disposing)
            {
                SubmitAsyncCommand?.Dispose();
                AddressBookEntryDetails?.Dispose();
                AddressBookEntryDetails = null;
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
