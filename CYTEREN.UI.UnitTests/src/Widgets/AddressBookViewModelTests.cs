/*
 * Tests the address book view model against mocked services and a TestScheduler that keeps virtual
 * time. The address book service mock is wired once to two DynamicData SourceLists, so tests
 * change the view model's data by adding to those lists. Before each test the lists are cleared,
 * and a new scheduler and a new view model with its filter view model are built. Work is scheduled
 * at tick 1 and the clock is moved past it, so state can be checked before and after. The card
 * test also registers services in the Splat locator and removes them at the end.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Models.Various.Proxies;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Rest.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.Models.Workspace.Filter;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Widgets.AddressBook;
using CYTEREN.UI.ViewModels.Widgets.AddressBook.Dialogs;
using DynamicData;
using DynamicData.Binding;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using Splat;
using System.Reactive.Concurrency;

namespace CYTEREN.UI.UnitTests.Widgets
{
    [TestFixture]
    public class AddressBookViewModelTests
    {
        // Used for test case data sets
        private SourceList<AddressBookEntrySummary> _addressBookSummaries = null!;
        private SourceList<AddressBookTag> _addressBookTags = null!;

        // Mock services
        private Mock<IAddressBookService> _addressBookService = null!;
        private Mock<IUciUserStateService> _uciUserStateServiceMock = null!;
        private Mock<IPhoneService> _phoneService = null!;
        private Mock<IRestContactsService> _restContactsService = null!;
        private Mock<IDialogService> _dialogServiceMock = null!;

        /// <summary>
        /// A virtual clock given to both the view model and its filter view model, so their
        /// scheduled work and the tests' scheduled actions run only when AdvanceTo moves it.
        /// </summary>
        private TestScheduler _scheduler = null!;
        private AddressBookViewModel _viewModel = null!;

        /// <summary>
        /// Runs once per fixture, so the lists and mocks are shared by all tests; setups made here
        /// or inside a test stay in place for later tests.
        /// </summary>
        [OneTimeSetUp]
        public void OneTimeSetUp()
        {
            _addressBookSummaries = new SourceList<AddressBookEntrySummary>();
            _addressBookTags = new SourceList<AddressBookTag>();
            _addressBookService = new Mock<IAddressBookService>();
            // Both connect calls return change streams of the two SourceLists, so anything added
            // to the lists reaches the view model.
            _addressBookService.Setup(x => x.ConnectSummaries()).Returns(_addressBookSummaries.Connect());
            _addressBookService.Setup(x => x.ConnectTags()).Returns(_addressBookTags.Connect());
            _uciUserStateServiceMock = new Mock<IUciUserStateService>();
            _phoneService = new Mock<IPhoneService>();
            _restContactsService = new Mock<IRestContactsService>();
            _dialogServiceMock = new Mock<IDialogService>();
        }

        [SetUp]
        public void SetUp()
        {
            // Clearing keeps the same lists the mocks were wired to in OneTimeSetUp; new lists
            // would never reach the view model.
            _addressBookSummaries.Clear();
            _addressBookTags.Clear();

            _scheduler = new TestScheduler();

            // The filter view model is set by object initializer after construction and uses the
            // same service mock and scheduler.
            _viewModel = new AddressBookViewModel(_addressBookService.Object, _uciUserStateServiceMock.Object, _phoneService.Object, _restContactsService.Object, _dialogServiceMock.Object, _scheduler)
            {
                FilterViewModel = new AddressBookFilterViewModel(new AddressBookWorkspaceFrameContentFilter(), _addressBookService.Object, _scheduler),
            };
        }

        [Test]
        public void AddAddressBookTag_UpdateAddressBookTags_ReturnsExactlyOne()
        {
            // The All tag is added at tick 1, so before that the filter's tag list must still be
            // empty.
            _scheduler.Schedule(TimeSpan.FromTicks(1), () => _addressBookTags.Add(AddressBookTag.All));

            _scheduler.AdvanceTo(0);
            Assert.That(_viewModel.FilterViewModel.AddressBookTags, Has.Exactly(0).Items);

            // Moving to tick 2 passes tick 1, so the add runs and its change arrives through the
            // filter view model.
            _scheduler.AdvanceTo(2);

            Assert.That(_viewModel.FilterViewModel.AddressBookTags, Has.Exactly(1).Items);
        }

        [Test]
        public void ExecuteLoadAddressBookEntrySummary_AddNewEntry_ReturnCorrectCount()
        {
            // Setup mock which adds one item to the source when called
            _addressBookService.Setup(x => x.Load(null!, false)).Callback(() => _addressBookSummaries.Add(new AddressBookEntrySummary()));

            // Schedule execution of method in 1 ticks
            _scheduler.Schedule(TimeSpan.FromTicks(1), () => _viewModel.LoadAddressBookEntriesCommand.Execute().Subscribe().Dispose());

            // Advance to 0 tick, not execution in between, nothing  should be
            _scheduler.AdvanceTo(0);
            Assert.That(_viewModel.AddressBookEntrySummaries, Has.Exactly(0).Items);

            // Advance to next tick, should have executed the Add method once
            _scheduler.AdvanceTo(2);
            // The count works as a call counter: each call to Load(null, false) adds one summary,
            // so a second call would make the count two.
            Assert.That(_viewModel.AddressBookEntrySummaries, Has.Exactly(1).Items);
        }

        [Test]
        public void DefaultFilter_EditContactCommand_CanExecute()
        {
            // The default filter has no tag: its first value reaches the edit check, which must
            // count it as editable instead of throwing.
            bool? canEdit = null;
            // The subscription keeps the latest CanExecute value; canEdit stays null if nothing is
            // emitted.
            _viewModel.EditContactCommand.CanExecute.Subscribe(x => canEdit = x);

            // Moving the clock lets the scheduled filter work run before the value is read.
            _scheduler.AdvanceTo(2);
            // Is.True also fails when canEdit is still null, so a missing emission fails the test.
            Assert.That(canEdit, Is.True);
        }

        [Test]
        public async Task ShowContact_EditedFromCard_ReloadsAddressBook()
        {
            // The card fetches its contact through the services that Bootstrapper registers.
            var restContactsService = new Mock<IRestContactsService>();
            // Only the id ABCD with false as the second argument matches this setup.
            restContactsService.Setup(x => x.GetAddressBookEntryDetailsAsync("ABCD", false)).ReturnsAsync(new AddressBookEntryDetails("ABCD", true));
            // Registered in the global Splat locator; both registrations are removed at the end of
            // this test.
            Locator.CurrentMutable.RegisterConstant(restContactsService.Object, typeof(IRestContactsService));
            Locator.CurrentMutable.RegisterConstant(_uciUserStateServiceMock.Object, typeof(IUciUserStateService));
            // The contact is edited from the open card; as the dialog service does, the card is
            // disposed on close unless the caller disposes it.
            _dialogServiceMock.Setup(x => x.OpenDialogAsync(It.IsAny<AddressBookCardViewModel>(), It.IsAny<IDialogOwner>(), It.IsAny<bool>()))
                              .Callback<AddressBookCardViewModel, IDialogOwner, bool>((card, _, disposeManually) =>
                              {
                                  // Marking the card as edited is the condition under which the
                                  // view model is expected to reload.
                                  card.WasEdited = true;
                                  // When the view model asks to dispose the card itself, the
                                  // callback leaves the card alive.
                                  if (!disposeManually)
                                  {
                                      card.Dispose();
                                  }
                              })
                              .ReturnsAsync(DialogResult.Close);
            // Clears the calls recorded so far, including any Load made while the view model was
            // built, so the Verify below counts only the reload.
            _addressBookService.Invocations.Clear();

            // The command's result for the contact id ABCD is awaited and must be true.
            Assert.That(await _viewModel.ShowContactCommand.Execute("ABCD"), Is.True);
            // Exactly one Load with true as the second argument counts as the reload caused by the
            // edit.
            _addressBookService.Verify(x => x.Load(null!, true), Times.Once());

            // Removes both registrations so later tests do not resolve these mocks from the
            // locator.
            Locator.CurrentMutable.UnregisterCurrent(typeof(IRestContactsService));
            Locator.CurrentMutable.UnregisterCurrent(typeof(IUciUserStateService));
        }
    }
}
