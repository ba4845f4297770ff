/*
 * Tests the address book card view model, which is built through its async Instance factory from
 * mocked contact, phone and user state services. The mocks and the tag list are made once per
 * fixture. SetUp registers the default replies again before each test and builds a fresh card, so
 * a reply that one test changes does not carry into the next. Scenario tests set their own reply
 * on the contacts mock and rebuild the card. The command tests assert inside a subscription to the
 * CanExecute observable.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Moq;
using Moq.Language.Flow;
using NUnit.Framework;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Models.Uci.UserState;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Rest.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.ViewModels.Widgets.AddressBook.Dialogs;

namespace CYTEREN.UI.UnitTests.Dialogs.AddressBook;

[TestFixture]
public class AddressBookCardViewModelTests {
    /// <summary>
    /// Shared by every test. A later Setup for the same arguments takes over from an earlier one,
    /// which is how the tests swap the details reply.
    /// </summary>
    private Mock<IRestContactsService> _restContactServiceMock;
    private Mock<IPhoneService>        _phoneServiceMock;
    private Mock<IUciUserStateService> _uciUserStatesServiceMock;
    /// <summary>
    /// Passed to Instance, and also the argument the contacts mock is keyed on.
    /// </summary>
    private string                     _contactId;

    private List<AddressBookTag>     _addressBookTags;
    private AddressBookCardViewModel _viewModel;

    [OneTimeSetUp]
    public void OneTimeSetUp() {
        _restContactServiceMock       = new Mock<IRestContactsService>();
        _phoneServiceMock             = new Mock<IPhoneService>();
        _uciUserStatesServiceMock     = new Mock<IUciUserStateService>();
        _contactId                    = "ABCD";
        _addressBookTags              = new List<AddressBookTag> { new AddressBookTag { Id = "0", Name = "Test", Alias = "Test" }, new AddressBookTag { Id = "1", Name = "Test2", Alias = "Test2" } };
    }

    [SetUp]
    public async Task SetUp() {
        // The default reply gives non-editable details with no JabberId, which the chat and edit
        // command tests rely on when they expect false.
        _restContactServiceMock
            .Setup(x => x.GetAddressBookEntryDetailsAsync(_contactId, false))
            .Returns(async () => {
                         return await Task.FromResult(new AddressBookEntryDetails(_contactId, false) { Editable = false });
                     });

        _uciUserStatesServiceMock
            .Setup(x => x.GetUciUserStateAsync(0, false))
            .ReturnsAsync((UciUserState) null);

        _viewModel = await CreateViewModel();
    }

    [Test]
    public async Task Instance_NotFindAnyDetails_ReturnNull() {
        // Replaces the default reply with null. The card must be rebuilt, because the SetUp card
        // already read the old reply.
        _restContactServiceMock
            .Setup(x => x.GetAddressBookEntryDetailsAsync(_contactId, false))
            .ReturnsAsync((AddressBookEntryDetails) null);

        _viewModel = await CreateViewModel();

        Assert.That(_viewModel.AddressBookEntryDetails, Is.Null);
    }

    [Test]
    public void Instance_FindDetails_ReturnNotNull() {
        Assert.That(_viewModel.AddressBookEntryDetails, Is.Not.Null);
    }

    [Test]
    public void Instance_NotFindAnyUciFunctionKeyWithJabberId_ReturnNull() {
        // Uses the card from SetUp, whose details set no JabberId.
        Assert.That(_viewModel.EntityStatus.UciFunctionKeyProxy, Is.Null);
    }

    [Test]
    public async Task Instance_FindAnyUciFunctionKeyWithJabberId_ReturnNotNull() {
        var accountId = 1;

        var userState = new UciUserState(new de.cyteren.integration.uci.java.v30.types.UserState());

        _restContactServiceMock
            .Setup(x => x.GetAddressBookEntryDetailsAsync(_contactId, false))
            .Returns(async () => {
                         return await Task.FromResult(new AddressBookEntryDetails(_contactId, false) { AccountId = accountId, Editable = false });
                     });

        // Registered only for account 1 with true, so the assertion holds only if the card asks
        // for exactly that pair when the details carry AccountId 1.
        _uciUserStatesServiceMock
            .Setup(x => x.GetUciUserStateAsync(accountId, true))
            .ReturnsAsync(userState);

        _viewModel = await CreateViewModel();

        Assert.That(_viewModel.EntityStatus.UciUserStateProxy, Is.Not.Null);
    }

    [Test]
    public void CanExecuteChatCommand_HasNoJabberId_ReturnFalse() {
        _viewModel
            .ShowRelatedChatCommand
            .CanExecute.Subscribe(
                 canExecute => { Assert.That(canExecute, Is.False); });
    }

    [Test]
    public async Task CanExecuteChatCommand_HasJabberId_ReturnTrue() {
        var jabberId = "localhost@localhost";

        // The mock stays keyed on _contactId, so the empty id inside the returned details does not
        // decide which reply is used.
        _restContactServiceMock
            .Setup(x => x.GetAddressBookEntryDetailsAsync(_contactId, false))
            .Returns(async () => {
                         return await Task.FromResult(new AddressBookEntryDetails(string.Empty, false) { JabberId = jabberId });
                     });

        _viewModel = await CreateViewModel();

        Assert.That(_viewModel.AddressBookEntryDetails.JabberId, Is.EqualTo(jabberId));

        // The assertion runs once for each value that CanExecute emits to this subscription.
        _viewModel
            .ShowRelatedChatCommand
            .CanExecute.Subscribe(
                 canExecute => { Assert.That(canExecute, Is.True); });
    }

    [Test]
    public void CanExecuteOpenEditModeCommand_IsNotEditable_ReturnFalse() {
        _viewModel
            .OpenEditModeCommand
            .CanExecute.Subscribe(
                 canExecute => { Assert.That(canExecute, Is.False); });
    }

    [Test]
    public async Task CanExecuteOpenEditModeCommand_IsEditable_ReturnTrue() {
        _restContactServiceMock
            .Setup(x => x.GetAddressBookEntryDetailsAsync(_contactId, false))
            .Returns(async () => {
                         return await Task.FromResult(new AddressBookEntryDetails(string.Empty, false)
                                                      { Editable = true });
                     });

        _viewModel = await CreateViewModel();

        _viewModel
            .OpenEditModeCommand
            .CanExecute.Subscribe(
                 canExecute => { Assert.That(canExecute, Is.True); });
    }

    /// <summary>
    /// Builds a card from the shared fields. Tests that change a mock reply call this again so that
    /// Instance reads the new reply.
    /// </summary>
    private async Task<AddressBookCardViewModel> CreateViewModel() {
        return await AddressBookCardViewModel.Instance(_contactId,
                                                       _addressBookTags,
                                                       _restContactServiceMock.Object,
                                                       _phoneServiceMock.Object,
                                                       _uciUserStatesServiceMock.Object);
    }
}
