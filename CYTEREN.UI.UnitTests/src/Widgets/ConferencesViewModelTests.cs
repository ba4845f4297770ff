/*
 * Checks that duplicating a conference in ConferencesViewModel creates a new conference and does
 * not edit the existing one. The test gives the view model mocked user state, REST, search and
 * dialog services. The dialog mock fills in and submits the add conference dialog as soon as it is
 * opened. The outcome is read only from the REST calls the mock recorded: one create call and no
 * edit call.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using DynamicData;
using IO.Swagger.Model;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using Splat;
using CYTEREN.Domain.Models.Conferences;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Models.Uci.UserState;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Rest.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Domain.Utils;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Widgets.Conferences;
using CYTEREN.UI.ViewModels.Widgets.Conferences.Controls;
using CYTEREN.UI.ViewModels.Widgets.Conferences.Dialogs;
using JavaUserState = de.cyteren.integration.uci.java.v30.types.UserState;

namespace CYTEREN.UI.UnitTests.Widgets;

/// <summary>
/// Fixture for ConferencesViewModel tests. The add conference dialog that the widget opens takes
/// its services from the locator, so the mocks are registered there and removed in TearDown.
/// </summary>
public class ConferencesViewModelTests
{
    [TearDown]
    public void TearDown()
    {
        // Each of the four services is unregistered after every test, so constants registered in
        // one test are not resolved by later ones.
        Locator.CurrentMutable.UnregisterCurrent(typeof(ISearchService));
        Locator.CurrentMutable.UnregisterCurrent(typeof(IRestConferencesService));
        Locator.CurrentMutable.UnregisterCurrent(typeof(IUciUserStateService));
        Locator.CurrentMutable.UnregisterCurrent(typeof(IDialogService));
    }

    [Test]
    public void DuplicateConference_Submitted_PostedAsNewConferenceWithoutId()
    {
        // Give
        var ownJavaUserState = new JavaUserState();
        // Account id 42 is the own user's; the same number is passed to the conference and is
        // expected by CreateConferenceAsync.
        ownJavaUserState.setAccountId(42);
        var uciUserStateServiceMock = new Mock<IUciUserStateService>();
        // Observable.Return emits the one user state and completes, so the own user is known as
        // soon as a subscriber attaches.
        uciUserStateServiceMock.Setup(x => x.OwnUciUserStateChanged).Returns(Observable.Return(new UciUserState(ownJavaUserState)));

        var restConferencesServiceMock = new Mock<IRestConferencesService>();
        restConferencesServiceMock.Setup(x => x.GetConferenceDefaultsAsync()).ReturnsAsync(new ConferenceConfiguration());

        var searchServiceMock = new Mock<ISearchService>();
        // All three search streams come from new empty lists, so any search in the dialog yields
        // no contacts or users.
        searchServiceMock.Setup(x => x.ConnectAddressBookResults()).Returns(new SourceList<ResolvedContact>().Connect());
        searchServiceMock.Setup(x => x.ConnectOutlookResults()).Returns(new SourceList<ResolvedContact>().Connect());
        searchServiceMock.Setup(x => x.ConnectUserResults()).Returns(new SourceList<UciUser>().Connect());

        // The dialog is submitted as the user would: with the own user as moderator.
        var dialogServiceMock = new Mock<IDialogService>();
        // Matches only a call with a null owner and false; the callback runs inside
        // OpenDialogAsync, so the dialog is filled in and submitted before the mock returns
        // Primary.
        dialogServiceMock.Setup(x => x.OpenDialogAsync(It.IsAny<AddConferenceViewModel>(), null, false))
                         .Callback((AddConferenceViewModel dialog, IDialogOwner _, bool _) =>
                         {
                             dialog.SelectedEntities.Add(new ConferenceEntityStatusFieldViewModel(dialog) { IsModerator = true });
                             dialog.SubmitAsyncCommand.Execute().Subscribe();
                         })
                         .ReturnsAsync(DialogResult.Primary);

        // Registered as constants, so every resolution returns these same mock instances, the ones
        // the view model also receives directly.
        Locator.CurrentMutable.RegisterConstant(searchServiceMock.Object, typeof(ISearchService));
        Locator.CurrentMutable.RegisterConstant(restConferencesServiceMock.Object, typeof(IRestConferencesService));
        Locator.CurrentMutable.RegisterConstant(uciUserStateServiceMock.Object, typeof(IUciUserStateService));
        Locator.CurrentMutable.RegisterConstant(dialogServiceMock.Object, typeof(IDialogService));

        // The conference to duplicate has id 7 and a one-off start one day from now as a Java
        // timestamp; the copy must keep the name "Weekly" but carry no id.
        var original = new RestManagedConference(new ManagedConference
        {
            ConferenceId = 7,
            Name = "Weekly",
            Occurrence = ManagedConference.OccurrenceEnum.ONCE,
            StartTime = DateTime.Now.AddDays(1).ToJavaTimeStamp(),
            Participants = new List<ManagedConferenceParticipant>()
        }, 42);

        // The TestScheduler is never advanced, so the create call has to happen without waiting on
        // any work scheduled on it.
        var viewModel = new ConferencesViewModel(restConferencesServiceMock.Object, uciUserStateServiceMock.Object,
                                                 new Mock<IEventService>().Object, dialogServiceMock.Object,
                                                 new Mock<IUciAccountService>().Object, new TestScheduler());

        // When
        viewModel.DuplicateConferenceCommand.Execute(original).Subscribe();

        // Then: posted once as a new conference of the own user, without the original's id.
        restConferencesServiceMock.Verify(x => x.CreateConferenceAsync(It.Is<ManagedConference>(conference => conference.ConferenceId == null
                                                                                                           && conference.Name == "Weekly"), 42),
                                          Times.Once);
        // Any EditConferenceAsync call, with any conference or account, fails the test.
        restConferencesServiceMock.Verify(x => x.EditConferenceAsync(It.IsAny<ManagedConference>(), It.IsAny<int>()), Times.Never);
    }
}
