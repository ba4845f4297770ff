/*
 * Tests the quick search view model against mocked search, phone, number converter and call list
 * services. Each search result source and the redial source is an empty list connected through its
 * mock. The converter turns any input into the same fixed number, and a fresh scheduler and view
 * model are built before every test. The tests check that clearing suggestions empties the term
 * and searches with an empty string, and which number and number source a placed call gets.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Concurrency;
using System.Reactive.Subjects;
using de.cyteren.integration.uci.java.v30.types;
using DynamicData;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using ReactiveUI;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.UI.ViewModels;
// ReSharper disable UnusedMember.Local

namespace CYTEREN.UI.UnitTests;

[TestFixture]
public class QuickSearchViewModelTests
{
    /// <summary>
    /// This is the value the converter mock returns for any dial string, and one test also uses it
    /// as the search term, so the expected number matches however the term is cleaned.
    /// </summary>
    private const string PhoneNumber = "12345";
    private const string Filter      = "test";
    private Mock<ISearchService>              _searchServiceMock;
    private Mock<IPhoneService>               _phoneServiceMock;
    private Mock<IPhoneNumberConverterService> _phoneNumberConverterServiceMock;
    private Mock<ICallListService>            _callListServiceMock;
    private TestScheduler                     _testScheduler;
    private QuickSearchViewModel              _viewModel;

    [SetUp]
    public void SetUp()
    {
        // These sources stay empty, and each mock hands out a connection to one, so the view model
        // subscribes to real change streams that carry no items.
        var addressBookResultsSource = new SourceList<ResolvedContact>();
        var userResultsSource        = new SourceList<UciUser>();
        var outlookResultsSource     = new SourceList<ResolvedContact>();
        var redialsSource            = new SourceList<UciCallListEntry>();

        _searchServiceMock = new Mock<ISearchService>();
        _searchServiceMock.Setup(x => x.ConnectAddressBookResults()).Returns(addressBookResultsSource.Connect());
        _searchServiceMock.Setup(x => x.ConnectUserResults()       ).Returns(userResultsSource       .Connect());
        _searchServiceMock.Setup(x => x.ConnectOutlookResults()    ).Returns(outlookResultsSource    .Connect());

        _phoneServiceMock               = new Mock<IPhoneService>();
        _phoneNumberConverterServiceMock = new Mock<IPhoneNumberConverterService>();
        // Any string with any number source converts to PhoneNumber, so the expected dial string
        // does not depend on the search term's content.
        _phoneNumberConverterServiceMock.Setup(x => x.CleanAndFixDialString(It.IsAny<string>(), It.IsAny<PhoneNumberSource>())).Returns(PhoneNumber);
        _callListServiceMock = new Mock<ICallListService>();
        _callListServiceMock.Setup(x => x.ConnectRedials()).Returns(redialsSource.Connect());

        // Passed to the view model so each test controls when its scheduled work runs.
        _testScheduler = new TestScheduler();
        _viewModel = new QuickSearchViewModel(_searchServiceMock.Object, _phoneServiceMock.Object,
            _phoneNumberConverterServiceMock.Object, _callListServiceMock.Object, _testScheduler);
    }

    [Test]
    public void ClearSuggestions_ClearsSearchTermAndCallsSearchServiceWithEmptyString()
    {
        _viewModel.SearchTerm = Filter;
        _viewModel.ClearSuggestions();
        Assert.That(_viewModel.SearchTerm, Is.EqualTo(string.Empty));
        // Only calls with an empty term and true as the second argument are counted, and exactly
        // one is expected.
        _searchServiceMock.Verify(s => s.Search(string.Empty, true), Times.Once);
    }

    [Test]
    public void PlaceCallCommand_NoSelectedStatusField_ExecutesPlaceCallWithPhoneNumber()
    {
        _viewModel.SearchTerm = PhoneNumber;
        // The command runs at tick 1 and the clock is advanced to 2, so it has executed by the
        // time the call is verified.
        _testScheduler.Schedule(TimeSpan.FromTicks(1), () => _viewModel.PlaceCallCommand.Execute().Subscribe());
        _testScheduler.AdvanceTo(2);
        // Expects the converter's fixed number, the Search source and empty strings for both other
        // arguments.
        _phoneServiceMock.Verify(p => p.PlaceCallWithPhone(PhoneNumber, string.Empty, PhoneNumberSource.Search, string.Empty), Times.Once);
    }

    [Test]
    public void ClearSuggestions_SearchTermIsNotEmpty_SearchTermIsEmpty()
    {
        _viewModel.SearchTerm = "Test";
        _viewModel.ClearSuggestions();
        Assert.That(_viewModel.SearchTerm, Is.Empty);
    }

    [Test]
    public void ClearSuggestions_SearchTermIsEmpty_SearchResultsAreEmpty()
    {
        _viewModel.SearchTerm = "";
        _viewModel.ClearSuggestions();
        Assert.That(_viewModel.SearchResults, Is.Empty);
    }

    [Test]
    public void PlaceCall_SelectedStatusFieldHasPhoneNumber_PlaceCallWithSelectedPhoneNumber()
    {
        // Only the contact argument is set, with a contact holding one business number; the other
        // constructor arguments are null.
        var selectedStatusField = new QuickSearchEntityStatusFieldViewModel(null, new ResolvedContact
        {
            PhoneNumbers = new List<UciPhoneNumber>
            {
                new("123456789", UciPhoneNumberType.Business)
            }
        }, null, null);
        _viewModel.SelectedStatusField = selectedStatusField;
        _viewModel.PlaceCallCommand.Execute().Subscribe();
        // The expected number is read from the entity status view model's primary number, and the
        // source is OutlookResult, not Search.
        _phoneServiceMock.Verify(x => x.PlaceCallWithPhone(selectedStatusField.EntityStatusViewModel.PrimaryPhoneNumber, string.Empty, PhoneNumberSource.OutlookResult, string.Empty), Times.Once());
    }

    [Test]
    public void PlaceCall_SelectedStatusFieldHasNoPhoneNumber_PlaceCallWithCurrentPhoneNumber()
    {
        // No status field is selected, so the call must use the view model's PhoneNumber, read at
        // verification, with the Search source.
        _viewModel.SearchTerm = "123456789";
        _viewModel.PlaceCallCommand.Execute().Subscribe();
        _phoneServiceMock.Verify(x => x.PlaceCallWithPhone(_viewModel.PhoneNumber, string.Empty, PhoneNumberSource.Search, string.Empty), Times.Once());
    }
}
