/*
 * Checks that a filter set to the recorded calls folder makes the voice list view model load from
 * the monitor list service and never from the voicemail list service. Every service stream is an
 * empty SourceList, and the filter view model starts with Folder = RecordedCalls. The filter view
 * model is attached at tick 1 before virtual time advances to 7, and then the Load calls on both
 * mocks are verified.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Concurrency;
using DynamicData;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using ReactiveUI.Testing;
using CYTEREN.Domain.Models.Uci.Group;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.UI.Models.Workspace.Filter;
using CYTEREN.UI.ViewModels.Widgets.VoiceList;

namespace CYTEREN.UI.UnitTests.Widgets;

[TestFixture]
public class VoiceListViewModelTests
{
	[Test]
	public void FilterSubscription_FolderRecordedCalls_ReloadsMonitorList()
	{
		new TestScheduler().With(scheduler =>
		{
			// given
			var voicemailListServiceMock = new Mock<IVoicemailListService>();
			voicemailListServiceMock.Setup(x => x.Connect()).Returns(new SourceList<UciVoiceListEntry>().Connect());
			var monitorListServiceMock = new Mock<IMonitorListService>();
			monitorListServiceMock.Setup(x => x.Connect()).Returns(new SourceList<UciVoiceListEntry>().Connect());
			var uciGroupServiceMock = new Mock<IUciGroupService>();
			uciGroupServiceMock.Setup(x => x.Connect()).Returns(new SourceList<UciGroupSetting>().Connect());
			var uciVoicemailListServiceMock = new Mock<IUciVoicemailListService>();
			// An empty mailbox list, so the filter view model has no mailboxes to offer.
			uciVoicemailListServiceMock.Setup(x => x.MailboxInfos).Returns(new List<UciMailbox>());
			var filterViewModel = new VoiceListFilterViewModel(new VoiceListWorkspaceFrameContentFilter { Folder = VoicemailFolder.RecordedCalls },
				uciGroupServiceMock.Object, uciVoicemailListServiceMock.Object, scheduler);
			// Only the named arguments are passed; the constructor's other parameters take their
			// defaults.
			var voiceListViewModel = new VoiceListViewModel(voicemailListServiceMock.Object, monitorListService: monitorListServiceMock.Object, scheduler: scheduler);
			// when
			scheduler.Schedule(TimeSpan.FromTicks(1), () => voiceListViewModel.FilterViewModel = filterViewModel);
			scheduler.AdvanceTo(7);
			// then: the recorded calls come from the monitor list, not from the voicemails.
			monitorListServiceMock.Verify(x => x.Load(It.IsAny<MonitorListFilter>(), true), Times.Once);
			// Never, with any filter and either flag value.
			voicemailListServiceMock.Verify(x => x.Load(It.IsAny<VoicemailListFilter>(), It.IsAny<bool>()), Times.Never);
		});
	}
}
