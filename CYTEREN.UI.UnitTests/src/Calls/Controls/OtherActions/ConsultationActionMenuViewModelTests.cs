/*
 * NUnit tests for a consultation action menu view model, each run against mocked phone,
 * function-key and search services and a Reactive Extensions test scheduler. Every test wires the
 * search service so that its address-book, user and Outlook result streams come from DynamicData
 * source lists the test fills. It then builds the view model and either advances virtual time or
 * executes a command. Finally it checks the resulting search results or the calls recorded on the
 * mocks.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using DynamicData;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using ReactiveUI.Testing;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.Account;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Models.Uci.FunctionKeys;
using CYTEREN.Domain.Models.Uci.UserState;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions;
using de.cyteren.integration.uci.java.v30.types;

namespace CYTEREN.UI.UnitTests.Calls.Controls.OtherActions
{
    [TestFixture]
    public class ConsultationActionMenuViewModelTests
    {
        /// <summary>
        /// Runs once before any test in the fixture and registers a mocked settings object with the
        /// static SettingsManager, so every test shares it.
        /// </summary>
        [OneTimeSetUp]
        public void OneTimeSetUp()
        {
            var settingsMock = new Mock<ISettings>();
            // Nothing ever calls OnNext on this subject, so the
            // ShowInternalNumberOnFavoriteChanged stream stays open but emits no value in any
            // test.
            var settingsSubject = new ReplaySubject<bool>();
            settingsMock
                .Setup(x => x.ShowInternalNumberOnFavoriteChanged)
                .Returns(settingsSubject.AsObservable());

            SettingsManager.Load(settingsMock.Object);
        }

        [Test]
        public void SearchResultsSubscription_ReturnsTwoResults()
        {
            // ReactiveUI.Testing's With runs the lambda with this TestScheduler standing in for
            // the RxApp schedulers, so scheduled work runs only when the test advances virtual
            // time.
            new TestScheduler().With(scheduler =>
            {
                var callParticipantProxy = new CallParticipantProxy(new CallParticipant(new Call(), ""));
                var uciFunctionKeyServiceMock = new Mock<IUciFunctionKeyService>();
                var uciFunctionKeysList = new SourceList<UciFunctionKey>();

                // Each Connect call on the mock returns a change stream of this list, which stays
                // empty in every test, so no function keys reach the view model.
                uciFunctionKeyServiceMock
                    .Setup(x => x.Connect())
                    .Returns(uciFunctionKeysList.Connect());

                var uciConnectionServiceMock = new Mock<IUciConnectionService>();
                var searchServiceMock = new Mock<ISearchService>();
                var resolvedContactsStationList = new SourceList<ResolvedContact>();
                // Seeds the station address-book results with one contact whose phone-number and
                // e-mail lists are empty rather than null.
                resolvedContactsStationList.Add(new ResolvedContact
                {
                    PhoneNumbers = new List<UciPhoneNumber>(),
                    EMailAddresses = new List<string>()
                });
                var userList = new SourceList<UciUser>();
                // Seeds the user results with one user; the Outlook list below stays empty, so the
                // three sources hold 1 + 1 + 0 items.
                userList.Add(new UciUser(new UciUserData(new UserData()), new UciUserState()));
                var resolvedContactOutlookList = new SourceList<ResolvedContact>();

                searchServiceMock
                    .Setup(x => x.ConnectAddressBookResults())
                    .Returns(resolvedContactsStationList.Connect());
                searchServiceMock
                    .Setup(x => x.ConnectUserResults())
                    .Returns(userList.Connect());
                searchServiceMock
                    .Setup(x => x.ConnectOutlookResults())
                    .Returns(resolvedContactOutlookList.Connect());

                var phoneServiceMock = new Mock<IPhoneService>();
                var consultationActionMenuViewModel = new ConsultationActionMenuViewModel(
                    callParticipantProxy,
                    phoneServiceMock.Object,
                    uciFunctionKeyServiceMock.Object,
                    searchServiceMock.Object,
                    scheduler);

                // Advances virtual time to tick 2 so that work scheduled at tick 0 or 1 when the
                // view model subscribed to the result streams has run.
                scheduler.AdvanceTo(2);

                // Two entries are expected, one from the station contact and one from the user;
                // the empty Outlook source adds none.
                Assert.That(consultationActionMenuViewModel.SearchResults, Has.Count.EqualTo(2));
            });
        }


        [Test]
        public void Search_SearchExecuted()
        {
            new TestScheduler().With(scheduler =>
            {
                var callParticipantProxy = new CallParticipantProxy(new CallParticipant(new Call(), ""));
                var uciFunctionKeyServiceMock = new Mock<IUciFunctionKeyService>();
                var uciFunctionKeysList = new SourceList<UciFunctionKey>();

                uciFunctionKeyServiceMock
                    .Setup(x => x.Connect())
                    .Returns(uciFunctionKeysList.Connect());

                var uciConnectionServiceMock = new Mock<IUciConnectionService>();
                var searchServiceMock = new Mock<ISearchService>();
                var resolvedContactsStationList = new SourceList<ResolvedContact>();

                var userList = new SourceList<UciUser>();

                var resolvedContactOutlookList = new SourceList<ResolvedContact>();

                searchServiceMock
                    .Setup(x => x.ConnectAddressBookResults())
                    .Returns(resolvedContactsStationList.Connect());

                searchServiceMock
                    .Setup(x => x.ConnectUserResults())
                    .Returns(userList.Connect());

                searchServiceMock
                    .Setup(x => x.ConnectOutlookResults())
                    .Returns(resolvedContactOutlookList.Connect());

                var phoneServiceMock = new Mock<IPhoneService>();
                var consultationActionMenuViewModel = new ConsultationActionMenuViewModel(
                    callParticipantProxy,
                    phoneServiceMock.Object,
                    uciFunctionKeyServiceMock.Object,
                    searchServiceMock.Object,
                    scheduler);

                // The term is set at tick 1 rather than immediately, so the view model's reaction
                // to it starts on the virtual clock after construction.
                scheduler.Schedule(TimeSpan.FromTicks(1),
                    () => { consultationActionMenuViewModel.SearchTerm = "Test"; });
                // AdvanceToMs converts milliseconds to ticks (751 ms is 7,510,000 ticks), so the
                // search must have run within about 751 ms of virtual time after the term was set.
                scheduler.AdvanceToMs(751);

                // Times.Once requires exactly one call with the term "Test" and true, so a single
                // term change must not trigger a repeated search.
                searchServiceMock.Verify(x => x.Search("Test", true), Times.Once);
            });
        }

        [Test]
        public void HoldCall_HoldExecuted()
        {
            new TestScheduler().With(scheduler =>
            {
                var callParticipantProxy = new CallParticipantProxy(new CallParticipant(new Call(), ""));
                var uciFunctionKeyServiceMock = new Mock<IUciFunctionKeyService>();
                var uciFunctionKeysList = new SourceList<UciFunctionKey>();

                uciFunctionKeyServiceMock
                    .Setup(x => x.Connect())
                    .Returns(uciFunctionKeysList.Connect());

                var uciConnectionServiceMock = new Mock<IUciConnectionService>();
                var searchServiceMock = new Mock<ISearchService>();
                var resolvedContactsStationList = new SourceList<ResolvedContact>();

                var userList = new SourceList<UciUser>();

                var resolvedContactOutlookList = new SourceList<ResolvedContact>();

                searchServiceMock
                    .Setup(x => x.ConnectAddressBookResults())
                    .Returns(resolvedContactsStationList.Connect());

                searchServiceMock
                    .Setup(x => x.ConnectUserResults())
                    .Returns(userList.Connect());

                searchServiceMock
                    .Setup(x => x.ConnectOutlookResults())
                    .Returns(resolvedContactOutlookList.Connect());

                var phoneServiceMock = new Mock<IPhoneService>();
                var consultationActionMenuViewModel = new ConsultationActionMenuViewModel(
                    callParticipantProxy,
                    phoneServiceMock.Object,
                    uciFunctionKeyServiceMock.Object,
                    searchServiceMock.Object,
                    scheduler);

                // Execute returns an observable that does nothing until subscribed, so Subscribe
                // is what runs the command. The test never advances the scheduler, so Hold must be
                // called synchronously before Dispose for the check below to pass.
                consultationActionMenuViewModel.HoldCallCommand.Execute().Subscribe().Dispose();

                // Passes only if the command hands the id of the proxy given to the constructor to
                // Hold.
                phoneServiceMock.Verify(x => x.Hold(callParticipantProxy.CallParticipantId), Times.Once);
            });
        }

        [Test]
        public void ConsultationCall_PlaceConsultationCallExecuted()
        {
            new TestScheduler().With(scheduler =>
            {
                var callParticipantProxy = new CallParticipantProxy(new CallParticipant(new Call(), ""));
                var uciFunctionKeyServiceMock = new Mock<IUciFunctionKeyService>();
                var uciFunctionKeysList = new SourceList<UciFunctionKey>();

                uciFunctionKeyServiceMock
                    .Setup(x => x.Connect())
                    .Returns(uciFunctionKeysList.Connect());

                var uciConnectionServiceMock = new Mock<IUciConnectionService>();
                var searchServiceMock = new Mock<ISearchService>();
                var resolvedContactsStationList = new SourceList<ResolvedContact>();

                var userList = new SourceList<UciUser>();

                var resolvedContactOutlookList = new SourceList<ResolvedContact>();

                searchServiceMock
                    .Setup(x => x.ConnectAddressBookResults())
                    .Returns(resolvedContactsStationList.Connect());

                searchServiceMock
                    .Setup(x => x.ConnectUserResults())
                    .Returns(userList.Connect());

                searchServiceMock
                    .Setup(x => x.ConnectOutlookResults())
                    .Returns(resolvedContactOutlookList.Connect());

                var phoneServiceMock = new Mock<IPhoneService>();
                var consultationActionMenuViewModel = new ConsultationActionMenuViewModel(
                    callParticipantProxy,
                    phoneServiceMock.Object,
                    uciFunctionKeyServiceMock.Object,
                    searchServiceMock.Object,
                    scheduler);

                // SearchTerm is never set in this test, so the command runs with the view model's
                // initial term.
                consultationActionMenuViewModel.ConsultationCallCommand.Execute().Subscribe().Dispose();

                // The expected term is read from the view model at verification time. The check
                // passes only if the call used that same term, the proxy's participant id and the
                // Consultation source, exactly once.
                phoneServiceMock.Verify(x =>
                        x.PlaceConsultationCall(consultationActionMenuViewModel.SearchTerm,
                            callParticipantProxy.CallParticipantId, PhoneNumberSource.Consultation),
                    Times.Once);
            });
        }
    }
}
