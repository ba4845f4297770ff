/*
 * Unit tests that drive CallListEntryViewModel against Moq service mocks and a Rx TestScheduler.
 * SetUp builds a fresh CallListEntry, wraps it in a UciCallListEntry and builds the view model
 * before every test. The entity-status tests set a call partner account id on the shared entry,
 * then rebuild the wrapper and the view model after setting it. Each test then either advances
 * virtual time and checks EntityStatus, or executes a command and verifies the one service call it
 * should produce.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using de.cyteren.integration.uci.java.v30.types;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Uci.UserState;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Widgets.CallList.Controls;
using CYTEREN.UI.ViewModels.Widgets.WebViews;
using ReactiveUI;

namespace CYTEREN.UI.UnitTests.Controls
{
    [TestFixture]
    public class CallListEntryViewModelTests
    {
        /// <summary>
        /// Recreated in SetUp before each test, so Verify counts never carry over from an earlier
        /// test.
        /// </summary>
        private Mock<ICallListService> _mockCallListService = null!;
        private Mock<IUciCallListService> _mockedUciCallListService = null!;
        private Mock<IWebViewService> _mockWebViewService = null!;
        private Mock<IPhoneService> _mockedPhoneService = null!;
        private Mock<IWorkspaceService> _mockedWorkspaceService = null!;
        private Mock<IUciUserStateService> _mockUciUserStateService = null!;
        private Mock<IPhoneNumberConverterService> _mockPhoneNumberConverterService = null!;
        /// <summary>
        /// Passed to the view model so tests control time with AdvanceTo instead of waiting on real
        /// timers.
        /// </summary>
        private TestScheduler _scheduler = null!;
        /// <summary>
        /// Raw entry behind the wrapper; tests read its id, number and flag when building expected
        /// call arguments, so expectations follow whatever SetUp assigned.
        /// </summary>
        private CallListEntry _callListEntry = null!;
        private UciCallListEntry _uciCallListEntry = null!;
        private CallListEntryViewModel _viewModel = null!;

        [SetUp]
        public void SetUp()
        {
            _mockCallListService = new Mock<ICallListService>();
            _mockedUciCallListService = new Mock<IUciCallListService>();
            _mockWebViewService = new Mock<IWebViewService>();
            _mockedPhoneService = new Mock<IPhoneService>();
            _mockedWorkspaceService = new Mock<IWorkspaceService>();
            _mockUciUserStateService = new Mock<IUciUserStateService>();
            _mockPhoneNumberConverterService = new Mock<IPhoneNumberConverterService>();
            _mockPhoneNumberConverterService = new Mock<IPhoneNumberConverterService>();
            // Returns "12345" for any number and any source, the same value set as the caller
            // number below.
            _mockPhoneNumberConverterService.Setup(x => x.StripOwnCountryCodeIfConfigured(It.IsAny<string>(), It.IsAny<PhoneNumberSource>())).Returns("12345");

            _callListEntry = new CallListEntry();
            // This id is the value DeleteEntryAsync and ToggleCalledBackAsync are verified
            // against.
            _callListEntry.setId("12345");
            _callListEntry.setCallerNumber("12345");
            _uciCallListEntry = new UciCallListEntry(_callListEntry, _mockPhoneNumberConverterService.Object);

            // Kept local because no test verifies anything on the dialog service.
            var mockDialogService = new Mock<IDialogService>();

            _scheduler = new TestScheduler();

            _viewModel = new CallListEntryViewModel(_uciCallListEntry, _mockCallListService.Object, _mockedUciCallListService.Object, _mockWebViewService.Object, _mockUciUserStateService.Object, mockDialogService.Object, _mockedPhoneService.Object, _mockedWorkspaceService.Object, _scheduler);
        }

        [Test]
        public void Scheduler_ExistingAccountId_EntityStatusNotNullGroupUser()
        {
            // Matches any int id, but only when the second argument is true, and yields an empty
            // UciUserState.
            _mockUciUserStateService.Setup(x => x.GetUciUserStateAsync(It.IsAny<int>(), true)).ReturnsAsync(() => new UciUserState());
            
            // Non-empty account id; with it the test expects the User group.
            _callListEntry.setCallPartnerAccountId("1000");
            _uciCallListEntry = new UciCallListEntry(_callListEntry, _mockPhoneNumberConverterService.Object);
            var mockDialogService = new Mock<IDialogService>();
            _viewModel = new CallListEntryViewModel(_uciCallListEntry, _mockCallListService.Object, _mockedUciCallListService.Object, _mockWebViewService.Object, _mockUciUserStateService.Object, mockDialogService.Object, _mockedPhoneService.Object, _mockedWorkspaceService.Object, _scheduler);
            
            // Runs all work queued on the test scheduler up to tick 2, so scheduled status loading
            // finishes before the assertions.
            _scheduler.AdvanceTo(2);

            Assert.That(_viewModel.EntityStatus, Is.Not.Null);
            Assert.That(_viewModel.EntityStatus.Group, Is.EqualTo(EntityStatusGroup.User));
        }

        [Test]
        public void Scheduler_EmptyAccountId_EntityStatusNotNullGroupAddressBook()
        {
            _mockUciUserStateService.Setup(x => x.GetUciUserStateAsync(It.IsAny<int>(), true)).ReturnsAsync(() => new UciUserState());
            
            // Empty account id; this case expects the AddressBook group instead of User.
            _callListEntry.setCallPartnerAccountId("");
            _uciCallListEntry = new UciCallListEntry(_callListEntry, _mockPhoneNumberConverterService.Object);
            var mockDialogService = new Mock<IDialogService>();
            _viewModel = new CallListEntryViewModel(_uciCallListEntry, _mockCallListService.Object, _mockedUciCallListService.Object, _mockWebViewService.Object, _mockUciUserStateService.Object, mockDialogService.Object, _mockedPhoneService.Object, _mockedWorkspaceService.Object, _scheduler);

            _scheduler.AdvanceTo(2);

            Assert.That(_viewModel.EntityStatus, Is.Not.Null);
            Assert.That(_viewModel.EntityStatus.Group, Is.EqualTo(EntityStatusGroup.AddressBook));
        }

        [Test]
        public void PlaceCall_PlaceCallWithPhoneExecuted()
        {
            _viewModel.PlaceCallCommand.Execute(Unit.Default);

            // Expects the entry's caller number, empty strings for both text arguments and the
            // CallList source, exactly once.
            _mockedPhoneService.Verify(x => x.PlaceCallWithPhone(_callListEntry.getCallerNumber(), string.Empty, PhoneNumberSource.CallList, string.Empty), Times.Once);
        }

        [Test]
        public void DeleteCallEntry_DeleteEntryAsyncExecuted()
        {
            // Subscribe starts the command, because the observable from ReactiveCommand.Execute
            // does nothing until something subscribes.
            _viewModel.DeleteCallEntryCommand.Execute(Unit.Default).Subscribe();

            _mockCallListService.Verify(x => x.DeleteEntryAsync(_callListEntry.getId()), Times.Once);
        }

        [Test]
        public void ToggleCalledBack_CalledBackInactive_ToggleCalledBackAsyncExecuted()
        {
            // Starting from false, the expected second argument below is !false, i.e. true.
            _callListEntry.setCalledBack(false);
            _viewModel.ToggleCalledBackCommand.Execute(Unit.Default).Subscribe();

            _mockedUciCallListService.Verify(x => x.ToggleCalledBackAsync(_callListEntry.getId(), !_callListEntry.isCalledBack()), Times.Once);
        }
    }
}
