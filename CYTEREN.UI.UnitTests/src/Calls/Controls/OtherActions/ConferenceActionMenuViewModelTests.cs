/*
 * Unit tests that build a ConferenceActionMenuViewModel from a call participant, Moq mocks of the
 * phone, function-key and search services, and a ReactiveUI test scheduler, then check what it
 * does. The search services are backed by DynamicData source lists, so each test decides which
 * address-book, user and Outlook entries the view model receives. Time-based tests move the
 * virtual clock forward and then look at the view model's state or the calls recorded on the
 * mocks. The conference tests set a call state on the underlying call, read each command's
 * CanExecute, run the command only if it is enabled, and check whether the matching phone-service
 * method was called once or never. The static settings loaded in the one-time setup are shared by
 * every test in the fixture.
 */
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using DynamicData;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using ReactiveUI;
using ReactiveUI.Testing;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Models.Uci.FunctionKeys;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions;

namespace CYTEREN.UI.UnitTests.Calls.Controls.OtherActions
{
    /// <summary>
    /// Each test builds its own mocks, source lists and scheduler, so tests share no state apart
    /// from the global settings loaded once below.
    /// </summary>
    [TestFixture]
    public class ConferenceActionMenuViewModelTests
    {
        /// <summary>
        /// Runs once before any test in the fixture and loads a global settings object for code
        /// that reads settings through SettingsManager during construction or search.
        /// </summary>
        [OneTimeSetUp]
        public void OneTimeSetUp()
        {
            // Loose Moq mock: only the one property set up below is configured, and every other
            // member returns Moq's default value.
            var settings = new Mock<CYTEREN.UI.Models.ISettings>();
            // The replay subject is never fed a value here, so subscribers get no emission from
            // ShowInternalNumberOnFavoriteChanged and the observable never completes.
            var showInternalNumberOnFavoriteChangedSubject = new ReplaySubject<bool>();
            settings
                .Setup(x => x.ShowInternalNumberOnFavoriteChanged)
                .Returns(showInternalNumberOnFavoriteChangedSubject.AsObservable());
            // SettingsManager is static, so this mock stays loaded for every test in the fixture.
            SettingsManager.Load(settings.Object);
        }

        /// <summary>
        /// Checks that one address-book contact and one user reach the view model's SearchResults
        /// together.
        /// </summary>
        [Test]
        public void SearchResultsSubscription_ReturnsTwoResults()
        {
            // The With extension from ReactiveUI.Testing swaps the RxApp schedulers for this
            // TestScheduler while the lambda runs, so all scheduled work follows virtual time and
            // runs only when the test advances the clock.
            new TestScheduler().With(scheduler =>
            {
                // The participant wraps a default Call on which no state has been set.
                var dummyCallParticipant = new CallParticipantProxy(new CallParticipant(new de.cyteren.integration.uci.java.v30.types.Call(), ""));

                // The function-key list stays empty, so the view model sees an initial change set
                // with no keys.
                var uciFunctionKeyServiceMock = new Mock<IUciFunctionKeyService>();
                var uciFunctionKeys = new DynamicData.SourceList<UciFunctionKey>();
                uciFunctionKeyServiceMock.Setup(x => x.Connect()).Returns(uciFunctionKeys.Connect());

                var uciConnectionServiceMock = new Mock<IUciConnectionService>();

                var searchServiceMock = new Mock<ISearchService>();
                var addressBookResults = new DynamicData.SourceList<ResolvedContact>();
                // Items added before Connect is called appear in the first change set a subscriber
                // receives, so this contact is present as soon as the view model subscribes.
                addressBookResults.Add(new ResolvedContact { PhoneNumbers = new(), EMailAddresses = new()});
                var userResults = new DynamicData.SourceList<Domain.Models.Uci.UciUser>();
                // A user built from default UciUserData and UciUserState objects, the second item
                // the test expects in the results.
                userResults.Add(new Domain.Models.Uci.UciUser(new Domain.Models.Uci.Account.UciUserData(new de.cyteren.integration.uci.java.v30.types.UserData()), new Domain.Models.Uci.UserState.UciUserState()));
                // Left empty, so the expected count comes from the other two sources: 1 contact +
                // 1 user + 0 Outlook entries = 2.
                var outlookResults = new DynamicData.SourceList<ResolvedContact>();
                searchServiceMock.Setup(x => x.ConnectAddressBookResults()).Returns(addressBookResults.Connect());
                searchServiceMock.Setup(x => x.ConnectUserResults()).Returns(userResults.Connect());
                searchServiceMock.Setup(x => x.ConnectOutlookResults()).Returns(outlookResults.Connect());

                var phoneServiceMock = new Mock<IPhoneService>();

                // The view model gets the scheduler directly as well as through With, so any work
                // it queues on that scheduler waits for the clock to advance.
                var viewModel = new ConferenceActionMenuViewModel(
                    dummyCallParticipant, 
                    phoneServiceMock.Object, 
                    uciFunctionKeyServiceMock.Object,
                    searchServiceMock.Object, 
                    scheduler);

                // Moves virtual time to tick 2, which runs all work queued for ticks 0 to 2,
                // including the first change sets from the source lists if the view model handles
                // them on this scheduler.
                scheduler.AdvanceTo(2);
                // The test expects exactly 2 entries, one from each non-empty source list.
                Assert.That(viewModel.SearchResults, Has.Count.EqualTo(2));
            });
        }

        /// <summary>
        /// Checks that setting SearchTerm leads to a single Search call on the search service with
        /// that term.
        /// </summary>
        [Test]
        public void Search_SearchExecuted()
        {
            new TestScheduler().With(scheduler =>
            {
                // The plain CallParticipant is kept so its wrapper can be built inline in the
                // constructor call below.
                var callParticipant = new CallParticipant(new de.cyteren.integration.uci.java.v30.types.Call(), "");

                var uciFunctionKeyServiceMock = new Mock<IUciFunctionKeyService>();
                var uciFunctionKeys = new DynamicData.SourceList<UciFunctionKey>();
                uciFunctionKeyServiceMock.Setup(x => x.Connect()).Returns(uciFunctionKeys.Connect());

                var uciConnectionServiceMock = new Mock<IUciConnectionService>();

                var searchServiceMock = new Mock<ISearchService>();
                var addressBookResults = new DynamicData.SourceList<ResolvedContact>();
                var userResults = new DynamicData.SourceList<Domain.Models.Uci.UciUser>();
                var outlookResults = new DynamicData.SourceList<ResolvedContact>();
                searchServiceMock.Setup(x => x.ConnectAddressBookResults()).Returns(addressBookResults.Connect());
                searchServiceMock.Setup(x => x.ConnectUserResults()).Returns(userResults.Connect());
                searchServiceMock.Setup(x => x.ConnectOutlookResults()).Returns(outlookResults.Connect());

                var phoneServiceMock = new Mock<IPhoneService>();

                var conferenceActionMenuViewModel = new ConferenceActionMenuViewModel(
                    new CallParticipantProxy(callParticipant), 
                    phoneServiceMock.Object,
                    uciFunctionKeyServiceMock.Object,
                    searchServiceMock.Object, 
                    scheduler);

                // The term is set at virtual tick 1, after the constructor's subscriptions exist,
                // so the change is seen as a new value and not as the starting state.
                scheduler.Schedule(TimeSpan.FromTicks(1), () => conferenceActionMenuViewModel.SearchTerm = "Test");

                // Advancing to 751 ms runs every action the view model queued on the test
                // scheduler up to that time after the term was set at tick 1, so any deferred
                // search must fall inside this window.
                scheduler.AdvanceToMs(751);

                // Expects exactly one Search call with the term "Test" and true as the second
                // argument; any other argument combination, or a second call, fails the check.
                searchServiceMock.Verify(x => x.Search("Test", true), Times.Once);
            });
        }

        [Test]
        public void ConsultationCall_PlaceConsultationCallExecuted()
        {
            new TestScheduler().With(scheduler =>
            {
            });
        }

        /// <summary>
        /// With the call in CONNECTED state the start-conference command is expected to be enabled
        /// and to pass the participant's id to the phone service.
        /// </summary>
        [Test]
        public void StartConference_WithCallStateConnected_ConferenceExecuted()
        {
            new TestScheduler().With(scheduler =>
            {
                var call = new de.cyteren.integration.uci.java.v30.types.Call();
                // The state is set on the raw Call before it is wrapped, so the participant and
                // its proxy see CONNECTED from the start.
                call.setState(de.cyteren.integration.uci.java.v30.values.CallState.CONNECTED);
                var callParticipant = new CallParticipant(call, "");
                var dummyCallParticipant = new CallParticipantProxy(callParticipant);

                var uciFunctionKeyServiceMock = new Mock<IUciFunctionKeyService>();
                var uciFunctionKeys = new DynamicData.SourceList<UciFunctionKey>();
                uciFunctionKeyServiceMock.Setup(x => x.Connect()).Returns(uciFunctionKeys.Connect());

                var uciConnectionServiceMock = new Mock<IUciConnectionService>();

                var phoneServiceMock = new Mock<IPhoneService>();

                var searchServiceMock = new Mock<ISearchService>();
                var addressBookResults = new DynamicData.SourceList<ResolvedContact>();
                var userResults = new DynamicData.SourceList<Domain.Models.Uci.UciUser>();
                var outlookResults = new DynamicData.SourceList<ResolvedContact>();
                searchServiceMock.Setup(x => x.ConnectAddressBookResults()).Returns(addressBookResults.Connect());
                searchServiceMock.Setup(x => x.ConnectUserResults()).Returns(userResults.Connect());
                searchServiceMock.Setup(x => x.ConnectOutlookResults()).Returns(outlookResults.Connect());

                var viewModel = new ConferenceActionMenuViewModel(
                    dummyCallParticipant,
                    phoneServiceMock.Object,
                    uciFunctionKeyServiceMock.Object,
                    searchServiceMock.Object, 
                    scheduler);

                // The flag starts false, so if CanExecute delivers nothing during subscription the
                // command is treated as disabled.
                var canExecuteStartConference = false;
                // Subscribing and disposing at once reads only the value CanExecute delivers
                // during subscription, that is the command's current enabled state at this point
                // in virtual time.
                viewModel.StartConferenceCommand.CanExecute.Subscribe(canExecute => canExecuteStartConference = canExecute).Dispose();

                // The command runs only when enabled, so the Verify below tests both the enabled
                // state and the execution.
                if (canExecuteStartConference)
                {
                    // Execute returns an observable that does its work when subscribed, so the
                    // Verify below expects the phone-service call to have happened during this
                    // subscription.
                    viewModel.StartConferenceCommand.Execute().Subscribe().Dispose();
                }

                // Expects one Conference call whose argument is a new collection holding only this
                // participant's id.
                phoneServiceMock.Verify(x => x.Conference(new(){callParticipant.CallParticipantId}), Times.Once);
            });
        }

        /// <summary>
        /// Same setup as the connected case, but with the call in INCOMING state, where the
        /// start-conference command is expected to stay unused.
        /// </summary>
        [Test]
        public void StartConference_WithCallStateIncoming_ConferenceNotExecuted()
        {
            new TestScheduler().With(scheduler =>
            {
                var call = new de.cyteren.integration.uci.java.v30.types.Call();
                // INCOMING is the only difference from the connected test above, so a different
                // result comes from how the view model treats this state.
                call.setState(de.cyteren.integration.uci.java.v30.values.CallState.INCOMING);
                var callParticipant = new CallParticipant(call, "");
                var dummyCallParticipant = new CallParticipantProxy(callParticipant);

                var uciFunctionKeyServiceMock = new Mock<IUciFunctionKeyService>();
                var uciFunctionKeys = new DynamicData.SourceList<UciFunctionKey>();
                uciFunctionKeyServiceMock.Setup(x => x.Connect()).Returns(uciFunctionKeys.Connect());

                var uciConnectionServiceMock = new Mock<IUciConnectionService>();

                var phoneServiceMock = new Mock<IPhoneService>();

                var searchServiceMock = new Mock<ISearchService>();
                var addressBookResults = new DynamicData.SourceList<ResolvedContact>();
                var userResults = new DynamicData.SourceList<Domain.Models.Uci.UciUser>();
                var outlookResults = new DynamicData.SourceList<ResolvedContact>();
                searchServiceMock.Setup(x => x.ConnectAddressBookResults()).Returns(addressBookResults.Connect());
                searchServiceMock.Setup(x => x.ConnectUserResults()).Returns(userResults.Connect());
                searchServiceMock.Setup(x => x.ConnectOutlookResults()).Returns(outlookResults.Connect());

                var viewModel = new ConferenceActionMenuViewModel(
                    dummyCallParticipant,
                    phoneServiceMock.Object,
                    uciFunctionKeyServiceMock.Object,
                    searchServiceMock.Object,
                    scheduler);

                // The flag starts false, so no value from CanExecute means the command is skipped.
                var canExecuteStartConference = false;

                viewModel.StartConferenceCommand.CanExecute.Subscribe(canExecute => canExecuteStartConference = canExecute).Dispose();

                if (canExecuteStartConference)
                {
                    viewModel.StartConferenceCommand.Execute().Subscribe().Dispose();
                }

                // Never passes both when CanExecute reports false and when it delivers no value
                // during subscription, because either way the command is not executed.
                phoneServiceMock.Verify(x => x.Conference(new() { callParticipant.CallParticipantId }), Times.Never);
            });
        }

        /// <summary>
        /// With the call in CONFERENCE_INACTIVE state the join command is expected to be enabled
        /// and to call JoinConference for the participant.
        /// </summary>
        [Test]
        public void JoinConference_WithCallStateConferenceInactive_JoinConferenceExecuted()
        {
            new TestScheduler().With(scheduler =>
            {
                var call = new de.cyteren.integration.uci.java.v30.types.Call();
                // Sets the state before wrapping, so the view model sees CONFERENCE_INACTIVE from
                // construction onward.
                call.setState(de.cyteren.integration.uci.java.v30.values.CallState.CONFERENCE_INACTIVE);
                var callParticipant = new CallParticipant(call, "");
                var dummyCallParticipant = new CallParticipantProxy(callParticipant);

                var uciFunctionKeyServiceMock = new Mock<IUciFunctionKeyService>();
                var uciFunctionKeys = new DynamicData.SourceList<UciFunctionKey>();
                uciFunctionKeyServiceMock.Setup(x => x.Connect()).Returns(uciFunctionKeys.Connect());

                var uciConnectionServiceMock = new Mock<IUciConnectionService>();

                var phoneServiceMock = new Mock<IPhoneService>();

                var searchServiceMock = new Mock<ISearchService>();
                var addressBookResults = new DynamicData.SourceList<ResolvedContact>();
                var userResults = new DynamicData.SourceList<Domain.Models.Uci.UciUser>();
                var outlookResults = new DynamicData.SourceList<ResolvedContact>();
                searchServiceMock.Setup(x => x.ConnectAddressBookResults()).Returns(addressBookResults.Connect());
                searchServiceMock.Setup(x => x.ConnectUserResults()).Returns(userResults.Connect());
                searchServiceMock.Setup(x => x.ConnectOutlookResults()).Returns(outlookResults.Connect());

                var viewModel = new ConferenceActionMenuViewModel(
                    dummyCallParticipant,
                    phoneServiceMock.Object,
                    uciFunctionKeyServiceMock.Object,
                    searchServiceMock.Object,
                    scheduler);

                var canExecuteStartConference = false;

                // Although the flag is named after starting a conference, here it holds the join
                // command's enabled state.
                viewModel.JoinConferenceCommand.CanExecute.Subscribe(canExecute => canExecuteStartConference = canExecute).Dispose();

                if (canExecuteStartConference)
                {
                    viewModel.JoinConferenceCommand.Execute().Subscribe().Dispose();
                }

                // Expects exactly one JoinConference call with this participant's id.
                phoneServiceMock.Verify(x => x.JoinConference(callParticipant.CallParticipantId), Times.Once);
            });
        }

        /// <summary>
        /// With the call in CONFERENCE_ACTIVE state the join command is expected not to reach the
        /// phone service.
        /// </summary>
        [Test]
        public void JoinConference_WithCallStateConferenceActive_JoinConferenceNotExecuted()
        {
            new TestScheduler().With(scheduler =>
            {
                var call = new de.cyteren.integration.uci.java.v30.types.Call();
                // CONFERENCE_ACTIVE is the only change from the previous test, so it is the state
                // that keeps the join command from reaching the phone service.
                call.setState(de.cyteren.integration.uci.java.v30.values.CallState.CONFERENCE_ACTIVE);
                var callParticipant = new CallParticipant(call, "");
                var dummyCallParticipant = new CallParticipantProxy(callParticipant);

                var uciFunctionKeyServiceMock = new Mock<IUciFunctionKeyService>();
                var uciFunctionKeys = new DynamicData.SourceList<UciFunctionKey>();
                uciFunctionKeyServiceMock.Setup(x => x.Connect()).Returns(uciFunctionKeys.Connect());

                var uciConnectionServiceMock = new Mock<IUciConnectionService>();

                var phoneServiceMock = new Mock<IPhoneService>();

                var searchServiceMock = new Mock<ISearchService>();
                var addressBookResults = new DynamicData.SourceList<ResolvedContact>();
                var userResults = new DynamicData.SourceList<Domain.Models.Uci.UciUser>();
                var outlookResults = new DynamicData.SourceList<ResolvedContact>();
                searchServiceMock.Setup(x => x.ConnectAddressBookResults()).Returns(addressBookResults.Connect());
                searchServiceMock.Setup(x => x.ConnectUserResults()).Returns(userResults.Connect());
                searchServiceMock.Setup(x => x.ConnectOutlookResults()).Returns(outlookResults.Connect());

                var viewModel = new ConferenceActionMenuViewModel(
                    dummyCallParticipant,
                    phoneServiceMock.Object,
                    uciFunctionKeyServiceMock.Object,
                    searchServiceMock.Object,
                    scheduler);

                var canExecuteStartConference = false;

                // Reads the join command's current enabled state the same way as the other tests.
                viewModel.JoinConferenceCommand.CanExecute.Subscribe(canExecute => canExecuteStartConference = canExecute).Dispose();

                if (canExecuteStartConference)
                {
                    viewModel.JoinConferenceCommand.Execute().Subscribe().Dispose();
                }

                // Expects no JoinConference call with this id, whether the command was disabled or
                // CanExecute gave no value.
                phoneServiceMock.Verify(x => x.JoinConference(callParticipant.CallParticipantId), Times.Never);
            });
        }

        /// <summary>
        /// Sets up a participant whose call is in CONFERENCE_ACTIVE state and expects the leave
        /// command to call LeaveConferenceCall once.
        /// </summary>
        [Test]
        public void LeaveConference_WithCallStateConferenceInactive_LeaveConferenceCallExecuted()
        {
            new TestScheduler().With(scheduler =>
            {
                var call = new de.cyteren.integration.uci.java.v30.types.Call();
                // The call state chosen here, CONFERENCE_ACTIVE, is the one this test treats as
                // allowing the participant to leave the conference.
                call.setState(de.cyteren.integration.uci.java.v30.values.CallState.CONFERENCE_ACTIVE);
                var callParticipant = new CallParticipant(call, "");
                var dummyCallParticipant = new CallParticipantProxy(callParticipant);

                var uciFunctionKeyServiceMock = new Mock<IUciFunctionKeyService>();
                var uciFunctionKeys = new DynamicData.SourceList<UciFunctionKey>();
                uciFunctionKeyServiceMock.Setup(x => x.Connect()).Returns(uciFunctionKeys.Connect());

                var uciConnectionServiceMock = new Mock<IUciConnectionService>();

                var phoneServiceMock = new Mock<IPhoneService>();

                var searchServiceMock = new Mock<ISearchService>();
                var addressBookResults = new DynamicData.SourceList<ResolvedContact>();
                var userResults = new DynamicData.SourceList<Domain.Models.Uci.UciUser>();
                var outlookResults = new DynamicData.SourceList<ResolvedContact>();
                searchServiceMock.Setup(x => x.ConnectAddressBookResults()).Returns(addressBookResults.Connect());
                searchServiceMock.Setup(x => x.ConnectUserResults()).Returns(userResults.Connect());
                searchServiceMock.Setup(x => x.ConnectOutlookResults()).Returns(outlookResults.Connect());

                var viewModel = new ConferenceActionMenuViewModel(
                    dummyCallParticipant,
                    phoneServiceMock.Object,
                    uciFunctionKeyServiceMock.Object,
                    searchServiceMock.Object,
                    scheduler);

                var canExecuteStartConference = false;

                // The flag holds the leave command's enabled state, read once at subscription.
                viewModel.LeaveConferenceCommand.CanExecute.Subscribe(canExecute => canExecuteStartConference = canExecute).Dispose();

                if (canExecuteStartConference)
                {
                    viewModel.LeaveConferenceCommand.Execute().Subscribe().Dispose();
                }

                // Expects exactly one LeaveConferenceCall with this participant's id.
                phoneServiceMock.Verify(x => x.LeaveConferenceCall(callParticipant.CallParticipantId), Times.Once);
            });
        }

        /// <summary>
        /// Sets up a participant whose call is in CONFERENCE_INACTIVE state and expects the leave
        /// command not to reach the phone service.
        /// </summary>
        [Test]
        public void LeaveConference_WithCallStateConferenceActive_LeaveConferenceCallNotExecuted()
        {
            new TestScheduler().With(scheduler =>
            {
                var call = new de.cyteren.integration.uci.java.v30.types.Call();
                // CONFERENCE_INACTIVE is the state this test treats as leaving the leave command
                // without effect.
                call.setState(de.cyteren.integration.uci.java.v30.values.CallState.CONFERENCE_INACTIVE);
                var callParticipant = new CallParticipant(call, "");
                var dummyCallParticipant = new CallParticipantProxy(callParticipant);

                var uciFunctionKeyServiceMock = new Mock<IUciFunctionKeyService>();
                var uciFunctionKeys = new DynamicData.SourceList<UciFunctionKey>();
                uciFunctionKeyServiceMock.Setup(x => x.Connect()).Returns(uciFunctionKeys.Connect());

                var uciConnectionServiceMock = new Mock<IUciConnectionService>();

                var phoneServiceMock = new Mock<IPhoneService>();

                var searchServiceMock = new Mock<ISearchService>();
                var addressBookResults = new DynamicData.SourceList<ResolvedContact>();
                var userResults = new DynamicData.SourceList<Domain.Models.Uci.UciUser>();
                var outlookResults = new DynamicData.SourceList<ResolvedContact>();
                searchServiceMock.Setup(x => x.ConnectAddressBookResults()).Returns(addressBookResults.Connect());
                searchServiceMock.Setup(x => x.ConnectUserResults()).Returns(userResults.Connect());
                searchServiceMock.Setup(x => x.ConnectOutlookResults()).Returns(outlookResults.Connect());

                var viewModel = new ConferenceActionMenuViewModel(
                    dummyCallParticipant,
                    phoneServiceMock.Object,
                    uciFunctionKeyServiceMock.Object,
                    searchServiceMock.Object,
                    scheduler);

                var canExecuteStartConference = false;

                // Reads the leave command's current enabled state once, as in the other command
                // tests.
                viewModel.LeaveConferenceCommand.CanExecute.Subscribe(canExecute => canExecuteStartConference = canExecute).Dispose();

                if (canExecuteStartConference)
                {
                    viewModel.LeaveConferenceCommand.Execute().Subscribe().Dispose();
                }

                // Expects no LeaveConferenceCall with this id, which holds whether the command was
                // disabled or never delivered a value.
                phoneServiceMock.Verify(x => x.LeaveConferenceCall(callParticipant.CallParticipantId), Times.Never);
            });
        }
    }
}
