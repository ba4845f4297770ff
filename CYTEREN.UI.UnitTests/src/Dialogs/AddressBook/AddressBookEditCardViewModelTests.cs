/*
 * Tests the edit card view model, which is built by the async Instance factory over a mocked
 * contacts service. One details object with two blocks is made once per fixture, and the mock
 * returns it for every build. Because of that sharing, SetUp clears the HasErrors flag and makes a
 * fresh card before each test. The tests check the anchors made from the blocks and whether the
 * submit command may run.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AttributeSwagger = IO.Swagger.Model.Attribute;
using Moq;
using Moq.Language.Flow;
using NUnit.Framework;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Models.Uci.UserState;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Rest.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.ViewModels.Extensions;
using CYTEREN.UI.ViewModels.Widgets.AddressBook.Dialogs;

namespace CYTEREN.UI.UnitTests.Dialogs.AddressBook;

[TestFixture]
public class AddressBookEditCardViewModelTests {
    private Mock<IRestContactsService> _restContactServiceMock;
    private string                     _contactId;

    private List<AddressBookTag>          _addressBookTags;
    /// <summary>
    /// A single instance is shared by the mock reply, every card and the tests, so a change made
    /// here is seen by the card.
    /// </summary>
    private AddressBookEntryDetails       _addressBookEntryDetails;
    private AddressBookEntryBlock         _block1;
    private AddressBookEntryBlock         _block2;
    private AddressBookEditCardViewModel  _viewModel;

    [OneTimeSetUp]
    public void OneTimeSetUp() {
        _restContactServiceMock       = new Mock<IRestContactsService>();
        _contactId                    = "ABCD";
        _addressBookTags              = new List<AddressBookTag> { new AddressBookTag { Id = "0", Name = "Test", Alias = "Test" }, new AddressBookTag { Id = "1", Name = "Test2", Alias = "Test2" } };
        _addressBookEntryDetails      = new AddressBookEntryDetails(_contactId, false);

        _block1 = new AddressBookEntryBlock(new IO.Swagger.Model.Block(new List<AttributeSwagger>(), "Block1", "Block1"));
        _block2 = new AddressBookEntryBlock(new IO.Swagger.Model.Block(new List<AttributeSwagger>(), "Block2", "Block2"));
        
        // The blocks are added in this order, and the anchor test expects them at indexes 1 and 2.
        _addressBookEntryDetails.Blocks.Add(_block1);
        _addressBookEntryDetails.Blocks.Add(_block2);
    }

    [SetUp]
    public async Task SetUp() {
        // Replies with the same shared details object on every call instead of a new one.
        _restContactServiceMock
            .Setup(x => x.GetAddressBookEntryDetailsAsync(_contactId, false))
            .Returns(async () => {
                         return await Task.FromResult(_addressBookEntryDetails);
                     });

        _addressBookEntryDetails.HasErrors = false;

        _viewModel = await AddressBookEditCardViewModel.Instance(_contactId, _addressBookTags, false, _restContactServiceMock.Object);
    }
    
    [Test]
    public void InstanceGenerateAnchors_TwoBlocks_ReturnAmountOfThree() {
        // Only indexes 1 and 2 are compared with the block names, in the order the blocks were
        // added; index 0 is not checked.
        Assert.That(_viewModel.Anchors, Has.Count.EqualTo(3));
        
        Assert.That(_viewModel.Anchors[1].Title, Is.EqualTo(_block1.BlockName));
        Assert.That(_viewModel.Anchors[2].Title, Is.EqualTo(_block2.BlockName));
    }

    [Test]
    public void CanExecuteSubmitAsyncCommand_DetailsHaveErrors_ReturnFalse() {
        // The flag is set on the shared details after the card is built, so CanExecute has to
        // react to later changes; the flag is reset in SetUp before each test.
        _addressBookEntryDetails.HasErrors = true;
        
        // Dispose ends the subscription as soon as Subscribe returns, so only values that
        // CanExecute emits while subscribing reach the assertion.
        _viewModel
            .SubmitAsyncCommand
            .CanExecute.Subscribe(
                 canExecute => { Assert.That(canExecute, Is.False); })
            .Dispose();
    }

    [Test]
    public void CanExecuteSubmitAsyncCommand_BlocksHaveNoErrors_ReturnTrue() {
        // SetUp has cleared HasErrors, so submit is expected to be allowed.
        _viewModel
            .SubmitAsyncCommand
            .CanExecute.Subscribe(
                 canExecute => { Assert.That(canExecute, Is.True); })
            .Dispose();
    }
}
