/*
 * Tests AddressBookFilterViewModel on a TestScheduler. Each test builds a filter and a mocked
 * IAddressBookService whose ConnectTags returns a DynamicData SourceList connection, then
 * constructs the view model. It then advances virtual time and checks either the tag list or the
 * filter emitted by FilterChanged. The search-term tests set SearchTerm at tick 1 and read the
 * filter after tick 2: a four-character term must pass through, and a one-character term must come
 * back null or empty.
 */
using System;
using System.Reactive.Concurrency;
using DynamicData;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using ReactiveUI.Testing;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Models.Various.Proxies;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.UI.Models.Workspace.Filter;
using CYTEREN.UI.ViewModels.Widgets.AddressBook;

namespace CYTEREN.UI.UnitTests.Widgets.Filter;

[TestFixture]
public class AddressBookFilterViewModelTests
{
    [Test]
    public void AddressBookTagsSubscription_ReturnsOneTag()
    {
        // With from ReactiveUI.Testing installs this scheduler as ReactiveUI's schedulers for the
        // lambda, so nothing scheduled runs until the test advances the clock.
        new TestScheduler().With(scheduler =>
        {
            // Arrange
            var filter = new AddressBookWorkspaceFrameContentFilter
            {
                AddressBookTag = AddressBookTag.All,
                SortBy = new SortBy(SortByProperty.CompanyName)
            };
            
            var mockAddressBookService = new Mock<IAddressBookService>();
            var sourceList = new SourceList<AddressBookTag>();
            sourceList.Add(AddressBookTag.All);
            // The tag source already holds one item, so the first change set from the connected
            // stream carries exactly one tag, and the count of 1 checked below depends on that.
            mockAddressBookService.Setup(x => x.ConnectTags()).Returns(sourceList.Connect());
            
            // Act
            var viewModel = new AddressBookFilterViewModel(filter, mockAddressBookService.Object, scheduler);
            // Running scheduled work up to tick 1 lets the view model take in that change set;
            // without advancing, AddressBookTags would still be empty when checked.
            scheduler.AdvanceTo(1);
            
            // Assert
            Assert.That(viewModel.AddressBookTags, Has.Count.EqualTo(1));
        });
    }

    [Test]
    public void FilterChanged_WithSearchTerm_FilterWithSearchTerm()
    {
        new TestScheduler().With(scheduler =>
        {
            // Arrange
            const string searchTerm = "Test";
            var filter = new AddressBookWorkspaceFrameContentFilter
            {
                AddressBookTag = AddressBookTag.All,
                SortBy = new SortBy(SortByProperty.FirstName)
            };
            
            var mockAddressBookService = new Mock<IAddressBookService>();
            var sourceList = new SourceList<AddressBookTag>();
            // The tag list stays empty here; it only has to give the constructor a stream to
            // connect to.
            mockAddressBookService.Setup(x => x.ConnectTags()).Returns(sourceList.Connect());

            var viewModel = new AddressBookFilterViewModel(filter, mockAddressBookService.Object, scheduler);
            
            // Act
            scheduler.Schedule(TimeSpan.FromTicks(1), 
                () => viewModel.SearchTerm = searchTerm);

            AddressBookFilter? addressBookFilter = null;
            scheduler.AdvanceTo(2);
            // The subscription comes after the clock has moved, so the test relies on
            // FilterChanged handing the latest filter to a late subscriber; if nothing arrives,
            // addressBookFilter stays null and the assertion throws a NullReferenceException.
            viewModel.FilterChanged.Subscribe(x => addressBookFilter = x);
            
            // Assert
            Assert.That(addressBookFilter!.SearchTerm, Is.EqualTo(searchTerm));
        });
    }
    
    [Test]
    public void FilterChanged_WithShortSearchTerm_FilterWithoutSearchTerm()
    {
        new TestScheduler().With(scheduler =>
        {
            // Arrange
            const string searchTerm = "T";
            var filter = new AddressBookWorkspaceFrameContentFilter
            {
                AddressBookTag = AddressBookTag.All,
                SortBy = new SortBy(SortByProperty.LastName)
            };
            
            var mockAddressBookService = new Mock<IAddressBookService>();
            var sourceList = new SourceList<AddressBookTag>();
            mockAddressBookService.Setup(x => x.ConnectTags()).Returns(sourceList.Connect());

            var viewModel = new AddressBookFilterViewModel(filter, mockAddressBookService.Object, scheduler);
            
            // Act
            scheduler.Schedule(TimeSpan.FromTicks(1),
                () => viewModel.SearchTerm = searchTerm);
            
            AddressBookFilter? addressBookFilter = null;
            scheduler.AdvanceTo(2);
            // Same timing as the previous test and only the term length differs, so the
            // null-or-empty result is what separates a one-character term from the four-character
            // one.
            viewModel.FilterChanged.Subscribe(x => addressBookFilter = x);
            
            // Assert
            Assert.That(addressBookFilter!.SearchTerm, Is.Null.Or.Empty);
        });
    }
}
