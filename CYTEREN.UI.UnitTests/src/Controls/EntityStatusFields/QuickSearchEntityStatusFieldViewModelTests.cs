/*
 * Checks that placing a call from the quick-search entity status field clears the search term of
 * the QuickSearchViewModel it wraps. The search service mock returns empty address book, user and
 * Outlook result lists, and the call list mock returns an empty redial list, so the search starts
 * with no results. The test seeds SearchTerm with "Test" and executes PlaceCallCommand through the
 * base EntityStatusFieldViewModel type. It then runs the TestScheduler to tick 2 and expects an
 * empty string.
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
using CYTEREN.Domain.Models.Extensions;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.Account;
using CYTEREN.Domain.Models.Uci.UserState;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.ViewModels;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.Views;
using CYTEREN.UI.Various;

namespace CYTEREN.UI.UnitTests.Controls.EntityStatusFields;

[TestFixture]
public class QuickSearchEntityStatusFieldViewModelTests
{
    [OneTimeSetUp]
    public void OneTimeSetUp()
    {
        var mockSettings = new Mock<ISettings>();
        var setSubject = new ReplaySubject<bool>();
        
        mockSettings
            .Setup(x => x.ShowInternalNumberOnFavoriteChanged)
            .Returns(setSubject.AsObservable());
        
        SettingsManager.Load(mockSettings.Object);
    }
    
    [Test]
    public void PlaceCall_ReturnsSearchTermEmpty()
    {
        new TestScheduler().With(scheduler =>
        {
            var mockPhoneService = new Mock<IUciPhoneService>();
            mockPhoneService.Setup(x => x.ConnectPhoneIds()).Returns(new SourceList<string>().Connect());
            
            var mockUciPhoneService = new Mock<IPhoneService>();

            // The two-argument UciUser constructor is used, so no UciPhone is passed for the
            // logged-in user.
            var loggedInUser = new UciUser(new UciUserData(new de.cyteren.integration.uci.java.v30.types.UserData()), new UciUserState());
            
            var mockSearchService = new Mock<ISearchService>();
            // Each Connect setup returns an empty list, so the search view model sees no results
            // from any source.
            mockSearchService.Setup(x => x.ConnectAddressBookResults()).Returns(new SourceList<Domain.Models.Uci.AddressBook.ResolvedContact>().Connect());
            mockSearchService.Setup(x => x.ConnectUserResults()).Returns(new SourceList<UciUser>().Connect());
            mockSearchService.Setup(x => x.ConnectOutlookResults()).Returns(new SourceList<Domain.Models.Uci.AddressBook.ResolvedContact>().Connect());
            
            var mockPhoneNumberConverterService = new Mock<IPhoneNumberConverterService>();
            
            var mockChatService = new Mock<IChatService>();
            
            var mockCallListService = new Mock<ICallListService>();
            mockCallListService.Setup(x => x.ConnectRedials()).Returns(new SourceList<Domain.Models.Uci.Lists.UciCallListEntry>().Connect());

            // The object initializer sets SearchTerm after the constructor has run, so the test
            // starts from the non-empty term "Test".
            var quickSearchViewModel = new QuickSearchViewModel(mockSearchService.Object, mockUciPhoneService.Object, mockPhoneNumberConverterService.Object, mockCallListService.Object, scheduler){ SearchTerm = "Test" };
            
            // The variable is typed as the base class so the call goes through the
            // PlaceCallCommand exposed by EntityStatusFieldViewModel.
            EntityStatusFieldViewModel eVm = new QuickSearchEntityStatusFieldViewModel(quickSearchViewModel, loggedInUser, mockUciPhoneService.Object, mockChatService.Object, scheduler);
        
            // Subscribe starts the cold command, and the returned subscription is disposed
            // straight away.
            eVm.PlaceCallCommand
                .Execute()
                .Subscribe()
                .Dispose();

            // The clock advances only to tick 2, so only work queued for virtual times 0 to 2 runs
            // before the assertion.
            scheduler.AdvanceTo(2);
            
            Assert.That(quickSearchViewModel.SearchTerm, Is.Empty);
        });
    }
}
