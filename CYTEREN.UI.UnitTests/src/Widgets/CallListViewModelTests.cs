/*
 * Tests for CallListViewModel that feed it from in-memory DynamicData source lists, which the
 * mocked call list and group services hand out through Connect, so a test changes what the view
 * models see by editing those lists. Each test gets a fresh call list view model and filter view
 * model sharing one TestScheduler. A test queues list edits, commands or selections at chosen
 * virtual ticks, then advances the clock step by step and asserts between steps on the loaded
 * entries, the offered folders or the group filters. The mocks and source lists are created once
 * and kept for the whole fixture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using de.cyteren.integration.uci.java.v30.types;
using DynamicData;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using CYTEREN.Domain.Models.Uci.Group;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.Domain.Utils;
using CYTEREN.Domain.WCF.Services.Interfaces;
using CYTEREN.UI.Models.WebViews;
using CYTEREN.UI.Models.Workspace.Filter;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Widgets.CallList;
using CYTEREN.UI.ViewModels.Widgets.CallList.Controls;

namespace CYTEREN.UI.UnitTests.Widgets;

[TestFixture]
public class CallListViewModelTests
{
    /// <summary>
    /// Virtual clock recreated in SetUp; nothing scheduled on it runs until a test calls AdvanceTo.
    /// </summary>
    private TestScheduler _scheduler = null!;

    /// <summary>
    /// Backing lists behind the mocked services' Connect streams; adding to or clearing them is how
    /// tests push changes into the view models.
    /// </summary>
    private ISourceList<UciGroupSetting> _groups = null!;
    private ISourceList<UciCallListEntry> _callListEntries = null!;

    private Mock<IUciGroupService> _uciGroupServiceMock = null!;
    private Mock<ICallListService> _callListServiceMock = null!;
    private Mock<IChatService> _chatServiceMock = null!;

    /// <summary>
    /// Rebuilt in SetUp, so each test subscribes to the lists anew.
    /// </summary>
    private CallListViewModel _viewModel = null!;
    private Mock<IWebViewService> _webViewServiceMock = null!;
    private Mock<IAudioPlayerService> _audioPlayerServiceMock = null!;
    private Mock<IWcfService> _wcfServiceMock = null!;

    /// <summary>
    /// The entry and group lists and the service mocks are made once; each test starts from empty
    /// lists.
    /// </summary>
    [OneTimeSetUp]
    public void OneTimeSetUp()
    {
        _groups = new SourceList<UciGroupSetting>();
        _callListEntries = new SourceList<UciCallListEntry>();

        _uciGroupServiceMock = new Mock<IUciGroupService>();
        // Returns is given one observable created here; each subscriber still receives the list's
        // current items first and then its later changes.
        _uciGroupServiceMock.Setup(x => x.Connect()).Returns(_groups.Connect());
        _callListServiceMock = new Mock<ICallListService>();
        _callListServiceMock.Setup(x => x.Connect()).Returns(_callListEntries.Connect());
        _chatServiceMock = new Mock<IChatService>();
        _webViewServiceMock = new Mock<IWebViewService>();
        // The web view list is a new empty one that no test touches, so the view model sees no web
        // views.
        _webViewServiceMock.Setup(x => x.Connect()).Returns(new SourceList<WebView>().Connect());
        _audioPlayerServiceMock = new Mock<IAudioPlayerService>();
        _wcfServiceMock = new Mock<IWcfService>();
        // Never emits and never completes, so the Outlook connection state never changes during a
        // test.
        _wcfServiceMock.Setup(x => x.IsOutlookConnectedChanged).Returns(Observable.Never<bool>());
    }

    [SetUp]
    public void SetUp()
    {
        // Only the entry list is emptied here; _groups is not cleared between tests.
        _callListEntries.Clear();

        // A new scheduler restarts virtual time at zero, so the tick numbers in each test count
        // from that test's start.
        _scheduler = new TestScheduler();

        // Both view models get the same scheduler, so their scheduled work moves only with the
        // test's AdvanceTo calls; the filter view model is assigned by the initializer after the
        // constructor has run.
        _viewModel = new CallListViewModel(_callListServiceMock.Object,
                                           _chatServiceMock.Object,
                                           _webViewServiceMock.Object,
                                           _audioPlayerServiceMock.Object,
                                           _wcfServiceMock.Object,
                                           _scheduler)
        {
            FilterViewModel = new CallListFilterViewModel(new CallListWorkspaceFrameContentFilter(),
                                                          _uciGroupServiceMock.Object,
                                                          _scheduler)
        };
    }

    [Test]
    public void ExecuteLoadCallListEntries_AddNewEntry_ReturnCorrectCount()
    {
        // Matches only a Load call with a null filter and false; a call with any other arguments
        // does not run this callback.
        _callListServiceMock.Setup(x => x.Load(null!, false))
                            .Callback((CallListFilter _, bool _) => _callListEntries.Clear());

        // The entry is queued at tick 1 and the load command at tick 2, so the entry already
        // exists when the load runs.
        _scheduler.Schedule(TimeSpan.FromTicks(1),
                            () =>
                            {
                                var callListEntry = new CallListEntry();
                                // The start time is five days before today, converted to a UCI
                                // timestamp.
                                callListEntry.setStartTime(TimeUtils.ConvertUciTimestampWithAdjustment(DateTime.Today.AddDays(-5)));
                                _callListEntries.Add(new UciCallListEntry(callListEntry, null));
                            });
        _scheduler.Schedule(TimeSpan.FromTicks(2), () => _viewModel.LoadCallListEntriesCommand.Execute().Subscribe());

        // At tick 0 neither queued action has run, so the view model holds no entries.
        _scheduler.AdvanceTo(0);
        Assert.That(_viewModel.CallListEntries, Has.Exactly(0).Items);

        // Advancing to 2 runs the tick-1 add and the tick-2 command; exactly the one added entry
        // is expected.
        _scheduler.AdvanceTo(2);
        Assert.That(_viewModel.CallListEntries, Has.Exactly(1).Items);
    }

    [Test]
    public void SelectOfferedFolder_EachFolderOnce_ChosenFolderReachesLoad()
    {
        CallListFilter? loadedFilter = null;
        // Records the filter of the latest Load called with true; if Load is never called that
        // way, loadedFilter stays null and the final dereference throws, which also fails the
        // test.
        _callListServiceMock.Setup(x => x.Load(It.IsAny<CallListFilter>(), true))
                            .Callback((CallListFilter filter, bool _) => loadedFilter = filter);
        var folders = _viewModel.FilterViewModel!.Folders;

        // All, Outgoing and Answered have alias members, which Enum.GetValues lists twice.
        Assert.That(folders, Is.Unique);
        Assert.That(folders, Is.EquivalentTo(new[] { CallFolder.All, CallFolder.Incoming, CallFolder.Outgoing,
                                                     CallFolder.Missed, CallFolder.Answered, CallFolder.Voicemail }));

        // The filter starts on All; choosing the last offered folder (Voicemail) must reload with it.
        _scheduler.Schedule(TimeSpan.FromTicks(1), () => _viewModel.FilterViewModel.SelectedFolder = folders.Last());
        // Runs the tick-1 selection and anything else due up to tick 2.
        _scheduler.AdvanceTo(2);

        Assert.That(loadedFilter!.CallFolder, Is.EqualTo(CallFolder.Voicemail));
    }

    [Test]
    public void EnqueueUciGroupSettings_UpdatesGroupFilter_ReturnCorrectGroupFilter()
    {
        var expectedGroupOne = new GroupSetting();
        expectedGroupOne.setId("1");
        expectedGroupOne.setName("groupOne");
        var expectedGroupTwo = new GroupSetting();
        expectedGroupTwo.setId("2");
        expectedGroupTwo.setName("groupTwo");
        var groupSettings = new List<UciGroupSetting>
        {
            new(expectedGroupOne),
            new(expectedGroupTwo)
        };

        // The groups arrive at tick 2, so the check at tick 1 sees only the built-in filters.
        _scheduler.Schedule(TimeSpan.FromTicks(2), () => _groups.AddRange(groupSettings));

        _scheduler.AdvanceTo(1);
        // Before any group arrives, the filters hold All and Own once each.
        Assert.That(_viewModel.FilterViewModel.GroupFilters,
                    Has.Exactly(1).Matches<GroupFilter>(groupFilter =>
                                                            groupFilter.GroupName.Equals(GroupFilter.All.GroupName))
                       .And.Exactly(1).Matches<GroupFilter>(groupFilter =>
                                                                groupFilter.GroupName.Equals(GroupFilter.Own.GroupName)));

        _scheduler.AdvanceTo(3);
        // Two fixed filters plus one per added group setting gives four, each matched once by name
        // below.
        Assert.That(_viewModel.FilterViewModel.GroupFilters, Has.Exactly(4).Items);
        Assert.That(_viewModel.FilterViewModel.GroupFilters,
                    Has.Exactly(1).Matches<GroupFilter>(groupFilter =>
                                                            groupFilter.GroupName.Equals(GroupFilter.All.GroupName))
                       .And.Exactly(1).Matches<GroupFilter>(groupFilter =>
                                                                groupFilter.GroupName.Equals(
                                                                    GroupFilter.Own.GroupName))
                       .And.Exactly(1).Matches<GroupFilter>(groupFilter =>
                                                                groupFilter.GroupName.Equals(expectedGroupOne.getName()))
                       .And.Exactly(1).Matches<GroupFilter>(groupFilter =>
                                                                groupFilter.GroupName.Equals(
                                                                    expectedGroupTwo.getName())));
    }

    /// <summary>
    /// Has the shape of Load's parameters for use as a Moq callback: it replaces the entry list
    /// with exactly two entries, one at the filter's StartDate and one a day later, so a StartDate
    /// D gives entries at D and at D plus one day.
    /// </summary>
    private void DefaultCallListFilterCallback(CallListFilter callListFilter, bool _)
    {
        _callListEntries.Clear();

        var firstEntry = new CallListEntry();
        firstEntry.setStartTime(TimeUtils.ConvertUciTimestampWithAdjustment(callListFilter.StartDate));
        var secondEntry = new CallListEntry();
        secondEntry.setStartTime(TimeUtils.ConvertUciTimestampWithAdjustment(callListFilter.StartDate.AddDays(1)));
        _callListEntries.Add(new UciCallListEntry(firstEntry, null!));
        _callListEntries.Add(new UciCallListEntry(secondEntry, null!));
    }

    /// <summary>
    /// Sets the dialed folder and the last-30-days time filter, both differing from the all folder
    /// and seven-day window that AssertFilteredCallListResult expects.
    /// </summary>
    private void ChangeValuesBeforeFirstLoad()
    {
        _viewModel.FilterViewModel.SelectedFolder = CallFolder.dialed;
        _viewModel.FilterViewModel.SelectedTimeFilter = TimeFilter.Last_30_Days;
    }

    /// <summary>
    /// Expects the all folder and a window from seven days before today to the start of tomorrow,
    /// so if today is the 10th it runs from the 3rd to the 11th; no loaded entry's Timestamp may
    /// lie inside it, both ends inclusive.
    /// </summary>
    private void AssertFilteredCallListResult(CallListFilter x)
    {
        Assert.That(x.CallFolder, Is.EqualTo(CallFolder.all));
        Assert.That(x.StartDate, Is.EqualTo(DateTime.Today.AddDays(-7)));
        Assert.That(x.EndDate, Is.EqualTo(DateTime.Today.AddDays(1)));
        Assert.That(_viewModel.CallListEntries,
                    Has.Exactly(0).Matches<UciCallListEntry>(callListEntry =>
                                                                 (callListEntry.Timestamp >= x.StartDate) &&
                                                                 (callListEntry.Timestamp <= x.EndDate)));
    }

    /// <summary>
    /// Counts entries whose Timestamp lies between the filter's StartDate and EndDate, both ends
    /// inclusive; exactly two must match, the number DefaultCallListFilterCallback adds.
    /// </summary>
    private void AssertDefaultCallListResult(CallListFilter callListFilter)
    {
        Assert.That(_viewModel.CallListEntries,
                    Has.Exactly(2).Matches<UciCallListEntry>(callListEntry =>
                                                                 (callListEntry.Timestamp >= callListFilter.StartDate) &&
                                                                 (callListEntry.Timestamp <= callListFilter.EndDate)));
    }
}
