/*
 * Unit tests for the fax list view model, all run on a virtual-time TestScheduler. Each test mocks
 * the fax list, fax queue, group and WCF services, and the list services' Connect returns
 * DynamicData SourceList change streams that are either empty or seeded with one item. It builds a
 * filter view model and the list view model on the same scheduler, attaches the filter view model
 * at tick 1 and selects a folder at tick 2. After advancing to tick 7 it checks how many items
 * FaxList holds and which proxy type the first one wraps.
 */
using System;
using System.Reactive.Concurrency;
using System.Reactive.Subjects;
using DynamicData;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using ReactiveUI.Testing;
using CYTEREN.Domain.Models.Uci.Group;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Various;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.Domain.WCF.Services.Interfaces;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.Models.Workspace.Filter;
using CYTEREN.UI.ViewModels.Widgets.FaxList;
using CYTEREN.UI.ViewModels.Widgets.FaxList.Controls;

namespace CYTEREN.UI.UnitTests.Widgets;

[TestFixture]
public class FaxListViewModelTests
{
    #region Tests
	/// <summary>
	/// With both list sources empty, selecting OUTTRAY must leave FaxList with zero items; only the
	/// count is asserted.
	/// </summary>
	[Test]
	public void FilterSubscription_ReloadExecuted()
	{
		// ReactiveUI.Testing's With runs the lambda with the test scheduler installed as RxApp's
		// schedulers, so work that RxApp schedules also waits on virtual time.
		new TestScheduler().With(scheduler =>
		{
			// given
			var faxListServiceMock = new Mock<IFaxListService>();
			// An empty source, so the fax list service contributes no entries to any folder.
			faxListServiceMock.Setup(x => x.Connect()).Returns(new SourceList<UciFaxListEntry>().Connect());
			var faxQueueServiceMock = new Mock<IFaxQueueService>();
			faxQueueServiceMock.Setup(x => x.Connect()).Returns(new SourceList<QueuedFax>().Connect());
			var workspaceFrameContentFilter = new FaxListWorkspaceFrameContentFilter();
            // Nothing is added to this source, so the filter view model sees no group settings.
            var uciGroupSettingsChanged = new SourceList<UciGroupSetting>();
			var uciGroupServiceMock = new Mock<IUciGroupService>();
			uciGroupServiceMock.Setup(x => x.Connect()).Returns(uciGroupSettingsChanged.Connect());
			var wcfServiceMock = new Mock<IWcfService>();
			// Nothing feeds this ReplaySubject, so the Outlook connection flag never emits during
			// the test.
			wcfServiceMock.Setup(x => x.IsOutlookConnectedChanged).Returns(new ReplaySubject<bool>());
			var filterViewModel = new FaxListFilterViewModel(workspaceFrameContentFilter,
				uciGroupServiceMock.Object, scheduler);
			var faxListViewModel = new FaxListViewModel(faxListServiceMock.Object, faxQueueServiceMock.Object,
				wcfServiceMock.Object, scheduler);
			// when
			scheduler.Schedule(TimeSpan.FromTicks(1), () => faxListViewModel.FilterViewModel = filterViewModel);
			scheduler.Schedule(TimeSpan.FromTicks(2), () => filterViewModel.SelectedFolder = FaxFolder.OUTTRAY);
			// AdvanceTo(7) runs every action due at or before tick 7: both scheduled steps and
			// anything they queue in that window.
			scheduler.AdvanceTo(7);
			// then
			Assert.That(faxListViewModel.FaxList, Has.Count.EqualTo(0));
		});
	}

	[Test]
	public void FaxListEntriesSubscription_WithFolderQueue_ReturnsOneQueuedFax()
	{
		new TestScheduler().With(scheduler =>
		{
			// given
			var faxListServiceMock = new Mock<IFaxListService>();
			var faxListEntries = new SourceList<UciFaxListEntry>();
			// One fax list entry with a default FaxListEntry, its folder left unset, and null as
			// the second argument.
			faxListEntries.Add(new UciFaxListEntry(new de.cyteren.integration.uci.java.v30.types.FaxListEntry(), null));
			faxListServiceMock.Setup(x => x.Connect()).Returns(faxListEntries.Connect());
			var faxQueueServiceMock = new Mock<IFaxQueueService>();
			var queuedFaxes = new SourceList<QueuedFax>();
			// One default queued fax, so the queue source holds exactly one item.
			queuedFaxes.Add(new QueuedFax());
			faxQueueServiceMock.Setup(x => x.Connect()).Returns(queuedFaxes.Connect());
			var workspaceFrameContentFilter = new FaxListWorkspaceFrameContentFilter();
			var uciGroupSettingsChanged = new SourceList<UciGroupSetting>();
			var uciGroupServiceMock = new Mock<IUciGroupService>();
			uciGroupServiceMock.Setup(x => x.Connect()).Returns(uciGroupSettingsChanged.Connect());
			var wcfServiceMock = new Mock<IWcfService>();
			wcfServiceMock.Setup(x => x.IsOutlookConnectedChanged).Returns(new ReplaySubject<bool>());
			var filterViewModel = new FaxListFilterViewModel(workspaceFrameContentFilter,
				uciGroupServiceMock.Object, scheduler);
			var faxListViewModel = new FaxListViewModel(faxListServiceMock.Object, faxQueueServiceMock.Object,
				wcfServiceMock.Object, scheduler);
			// when
			scheduler.Schedule(TimeSpan.FromTicks(1), () => faxListViewModel.FilterViewModel = filterViewModel);
			scheduler.Schedule(TimeSpan.FromTicks(2), () => filterViewModel.SelectedFolder = FaxFolder.QUEUE);
			scheduler.AdvanceTo(7);
			// then
			Assert.That(faxListViewModel.FaxList, Has.Count.EqualTo(1));
			// The test expects the single QUEUE item to be the queued fax wrapped as an
			// OutboxFaxListEntryProxy, not the fax list entry whose folder is unset.
			Assert.That(faxListViewModel.FaxList[0].FaxListEntryProxy, Is.InstanceOf<OutboxFaxListEntryProxy>());
		});
	}

	[Test]
	public void FaxListEntriesSubscription_WithFolderIncoming_ReturnsOneFax()
	{
		new TestScheduler().With(scheduler =>
		{
			// given
			var faxEntry = new de.cyteren.integration.uci.java.v30.types.FaxListEntry();
			// Folder OLD; with INCOMING selected the test expects this entry, not the queued fax,
			// to be the only item, so OLD entries count as incoming.
			faxEntry.setFolder(de.cyteren.integration.uci.java.v30.values.FaxListEntryFolder.OLD);
            var faxListServiceMock = new Mock<IFaxListService>();
			var faxListEntries = new SourceList<UciFaxListEntry>();
			faxListEntries.Add(new UciFaxListEntry(faxEntry, null));
            faxListServiceMock.Setup(x => x.Connect()).Returns(faxListEntries.Connect());
            var faxQueueServiceMock = new Mock<IFaxQueueService>();
			var queuedFaxes = new SourceList<QueuedFax>();
			queuedFaxes.Add(new QueuedFax());
            faxQueueServiceMock.Setup(x => x.Connect()).Returns(queuedFaxes.Connect());
			var workspaceFrameContentFilter = new FaxListWorkspaceFrameContentFilter();
			var uciGroupSettingsChanged = new SourceList<UciGroupSetting>();
			var uciGroupServiceMock = new Mock<IUciGroupService>();
			uciGroupServiceMock.Setup(x => x.Connect()).Returns(uciGroupSettingsChanged.Connect());
			var wcfServiceMock = new Mock<IWcfService>();
			wcfServiceMock.Setup(x => x.IsOutlookConnectedChanged).Returns(new ReplaySubject<bool>());
			var filterViewModel = new FaxListFilterViewModel(workspaceFrameContentFilter,
				uciGroupServiceMock.Object, scheduler);
			var faxListViewModel = new FaxListViewModel(faxListServiceMock.Object, faxQueueServiceMock.Object,
				wcfServiceMock.Object, scheduler);
			// when
			scheduler.Schedule(TimeSpan.FromTicks(1), () => faxListViewModel.FilterViewModel = filterViewModel);
			scheduler.Schedule(TimeSpan.FromTicks(2), () => filterViewModel.SelectedFolder = FaxFolder.INCOMING);
			scheduler.AdvanceTo(7);
			// then
			Assert.That(faxListViewModel.FaxList, Has.Count.EqualTo(1));
			// A fax list entry is wrapped in the plain FaxListEntryProxy, unlike the outbox proxy
			// used for queued faxes.
			Assert.That(faxListViewModel.FaxList[0].FaxListEntryProxy, Is.InstanceOf<FaxListEntryProxy>());
		});
	}
    #endregion
    
    [Test]
	public void LoadEntries_LoadExecuted()
	{
		new TestScheduler().With(_ =>
		{
            // given
        });
	}
}
