/*
 * Tests the call, fax and voicemail list filter view models on a virtual-time scheduler. Each test
 * builds a view model from a workspace frame filter and a mocked group service whose Connect
 * streams a DynamicData source list. The voicemail tests also pass a mocked mailbox list. In each
 * class, one test changes SelectedFolder at tick 1 and reads the filter that FilterChanged hands a
 * subscriber after tick 2. The other adds one group at tick 1 and counts GroupFilters at tick 2.
 */
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.UI.Models.Workspace.Filter;
using CYTEREN.UI.ViewModels.Widgets.CallList;
using CYTEREN.UI.ViewModels.Widgets.FaxList;
using CYTEREN.UI.ViewModels.Widgets.VoiceList;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using ReactiveUI.Testing;
using CYTEREN.Domain.Models.Uci.Group;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Services.Uci.Interfaces;
using System;
using System.Reactive.Concurrency;
using de.cyteren.integration.uci.java.v30.types;
using DynamicData.Binding;
using System.Linq;
using DynamicData;

namespace CYTEREN.UI.UnitTests.Widgets.Filter;

[TestFixture]
public class CallListFilterViewModelTests
{
    [Test]
    public void FilterChanged_WithCallFolder_FilterWithCorrectCallFolder()
    {
        // With makes this scheduler ReactiveUI's main-thread and task-pool scheduler inside the
        // lambda. Changes below are queued at fixed ticks and run only when AdvanceTo reaches
        // them.
        new TestScheduler().With(scheduler =>
        {
            // Give
            var chosenFolder = CallFolder.Voicemail;

            // The starting folder is Answered, which differs from the chosen Voicemail. A passing
            // assertion therefore shows that the selection, and not the initial filter, reached
            // FilterChanged.
            var workspaceFrameContentFilter = new CallListWorkspaceFrameContentFilter
            {
                TimeFilter = TimeFilter.Today,
                Folder = CallFolder.Answered,
                GroupFilter = GroupFilter.All,
                IsAscending = true
            };

            // Stays empty in this test, so the view model starts with no groups from the service.
            SourceList<UciGroupSetting> groups = new();

            var uciGroupListService = new Mock<IUciGroupService>();
            uciGroupListService.Setup(x => x.Connect()).Returns(groups.Connect());

            // The test scheduler is passed in, so the view model's scheduled work follows the
            // virtual clock.
            var viewModel = new CallListFilterViewModel(workspaceFrameContentFilter, uciGroupListService.Object, scheduler);

            // When
            scheduler.Schedule(TimeSpan.FromTicks(1), () => viewModel.SelectedFolder = chosenFolder);

            // Then
            CallListFilter? filter = null;
            // Advancing to tick 2 runs the folder change queued at tick 1 along with anything it
            // triggers up to that time.
            scheduler.AdvanceTo(2);
            // The subscription starts only after tick 2. filter is set only if FilterChanged gives
            // a new subscriber its current value at once; if not, filter stays null and the
            // dereference below throws.
            viewModel.FilterChanged.Subscribe(x => filter = x);

            // For the call list, the chosen CallFolder value is expected to reach the filter
            // unchanged.
            Assert.That(filter.CallFolder, Is.EqualTo(chosenFolder));
        });
    }

    [Test]
    public void EventReceived_GroupSettingsChanged_ReturnsThreeGroupFilters()
    {
        new TestScheduler().With(scheduler =>
        {
            // Give

            var workspaceFrameContentFilter = new CallListWorkspaceFrameContentFilter
            {
                TimeFilter = TimeFilter.Today,
                Folder = CallFolder.Answered,
                GroupFilter = GroupFilter.All,
                IsAscending = true
            };

            // Starts empty, so the group added at tick 1 is the only group the service streams.
            SourceList<UciGroupSetting> groups = new();

            var uciGroupListService = new Mock<IUciGroupService>();
            uciGroupListService.Setup(x => x.Connect()).Returns(groups.Connect());

            // The view model connects to the group stream while it is still empty; the group
            // arrives later as a change set.
            var viewModel = new CallListFilterViewModel(workspaceFrameContentFilter, uciGroupListService.Object, scheduler);

            // When
            scheduler.Schedule(TimeSpan.FromTicks(1), () => groups.Add(new(new GroupSetting())));

            // Then
            scheduler.AdvanceTo(2);
            // With one group in the source list, three entries are expected, so two of them are
            // supplied by the view model and not by the list.
            Assert.That(viewModel.GroupFilters, Has.Count.EqualTo(3));
        });
    }
}

[TestFixture]
public class FaxListFilterViewModelTests
{
    [Test]
    public void FilterChanged_WithFaxFolder_FilterWithCorrectFaxFolder()
    {
        new TestScheduler().With(scheduler =>
        {
            // Give
            var chosenFolder = FaxFolder.Incoming;

            // Starts at Outgoing, so choosing Incoming is a real change of folder.
            var workspaceFrameContentFilter = new FaxListWorkspaceFrameContentFilter
            {
                TimeFilter = TimeFilter.Today,
                Folder = FaxFolder.Outgoing,
                GroupFilter = GroupFilter.All,
                IsAscending = true
            };

            SourceList<UciGroupSetting> groups = new();

            var uciGroupListService = new Mock<IUciGroupService>();
            // Connect returns the live stream of the empty list; no groups are involved in this
            // folder test.
            uciGroupListService.Setup(x => x.Connect()).Returns(groups.Connect());

            var viewModel = new FaxListFilterViewModel(workspaceFrameContentFilter, uciGroupListService.Object, scheduler);

            // When
            scheduler.Schedule(TimeSpan.FromTicks(1), () => viewModel.SelectedFolder = chosenFolder);

            // Then
            FaxListFilter? filter = null;
            // Runs the selection queued at tick 1 before anyone subscribes to FilterChanged.
            scheduler.AdvanceTo(2);
            // As in the call list test, this relies on FilterChanged emitting its current filter
            // on subscription.
            viewModel.FilterChanged.Subscribe(x => filter = x);

            // The UI-side FaxFolder.Incoming is expected back as UciFaxFolder.Incoming, so the
            // view model converts between the two enums when it builds the filter.
            Assert.That(filter.Folder, Is.EqualTo(UciFaxFolder.Incoming));
        });
    }

    [Test]
    public void EventReceived_GroupSettingsChanged_ReturnsThreeGroupFilters()
    {
        new TestScheduler().With(scheduler =>
        {
            // Give

            var workspaceFrameContentFilter = new FaxListWorkspaceFrameContentFilter
            {
                TimeFilter = TimeFilter.Today,
                Folder = FaxFolder.Outgoing,
                GroupFilter = GroupFilter.All,
                IsAscending = true
            };

            SourceList<UciGroupSetting> groups = new();

            var uciGroupListService = new Mock<IUciGroupService>();
            // The group arrives after construction through this stream, as a change set at tick 1.
            uciGroupListService.Setup(x => x.Connect()).Returns(groups.Connect());

            var viewModel = new FaxListFilterViewModel(workspaceFrameContentFilter, uciGroupListService.Object, scheduler);

            // When
            scheduler.Schedule(TimeSpan.FromTicks(1), () => groups.Add(new(new GroupSetting())));

            // Then
            scheduler.AdvanceTo(2);
            // Same count as for the call list: one group added, three entries in total.
            Assert.That(viewModel.GroupFilters, Has.Count.EqualTo(3));
        });
    }
}

[TestFixture]
public class VoiceListFilterViewModelTests
{
    [Test]
    public void FilterChanged_WithVoiceFolder_FilterWithCorrectVoiceFolder()
    {
        new TestScheduler().With(scheduler =>
        {
            // Give
            var chosenFolder = VoicemailFolder.Untreated;

            // Starts at Anonymous, so choosing Untreated is a real change of folder.
            var workspaceFrameContentFilter = new VoiceListWorkspaceFrameContentFilter
            {
                TimeFilter = TimeFilter.Today,
                Folder = VoicemailFolder.Anonymous,
                GroupFilter = GroupFilter.All,
                IsAscending = true
            };

            SourceList<UciGroupSetting> groups = new();

            var uciGroupListService = new Mock<IUciGroupService>();
            uciGroupListService.Setup(x => x.Connect()).Returns(groups.Connect());

            var uciVoicemailListService = new Mock<IUciVoicemailListService>();
            // MailboxInfos returns an empty list here, so no mailbox entries are involved in this
            // folder test.
            uciVoicemailListService.Setup(x => x.MailboxInfos).Returns(new System.Collections.Generic.List<Domain.Models.Uci.Lists.UciMailbox>());

            // Unlike the call and fax filters, this view model also takes the voicemail list
            // service.
            var viewModel = new VoiceListFilterViewModel(workspaceFrameContentFilter, uciGroupListService.Object, uciVoicemailListService.Object, scheduler);

            // When
            scheduler.Schedule(TimeSpan.FromTicks(1), () => viewModel.SelectedFolder = chosenFolder);

            // Then
            VoicemailListFilter? filter = null;
            scheduler.AdvanceTo(2);
            // As in the other folder tests, filter is set only if FilterChanged emits its current
            // value to a new subscriber.
            viewModel.FilterChanged.Subscribe(x => filter = x);

            // VoicemailFolder.Untreated is expected back as UciVoiceFolder.Untreated, which is the
            // enum the filter uses.
            Assert.That(filter.Folder, Is.EqualTo(UciVoiceFolder.Untreated));
        });
    }

    [Test]
    public void EventReceived_GroupSettingsChanged_ReturnsFourGroupFilters()
    {
        new TestScheduler().With(scheduler =>
        {
            // Give
            var workspaceFrameContentFilter = new VoiceListWorkspaceFrameContentFilter
            {
                TimeFilter = TimeFilter.Today,
                Folder = VoicemailFolder.Anonymous,
                GroupFilter = GroupFilter.All,
                IsAscending = true
            };

            SourceList<UciGroupSetting> groups = new();

            var uciGroupListService = new Mock<IUciGroupService>();
            uciGroupListService.Setup(x => x.Connect()).Returns(groups.Connect());

            var uciVoicemailListService = new Mock<IUciVoicemailListService>();
            // One mailbox built from two empty strings is supplied alongside the group added
            // below.
            uciVoicemailListService.Setup(x => x.MailboxInfos).Returns(new System.Collections.Generic.List<Domain.Models.Uci.Lists.UciMailbox>() { new(string.Empty, string.Empty) });

            var viewModel = new VoiceListFilterViewModel(workspaceFrameContentFilter, uciGroupListService.Object, uciVoicemailListService.Object, scheduler);

            // When
            scheduler.Schedule(TimeSpan.FromTicks(1), () => groups.Add(new(new GroupSetting())));

            // Then
            scheduler.AdvanceTo(2);
            // Three entries are expected here too, with one group and one mailbox supplied.
            Assert.That(viewModel.GroupFilters, Has.Count.EqualTo(3));
        });
    }
}
