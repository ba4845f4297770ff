/*
 * Checks what a queue calls tab asks of the call list service when it is built. The service is
 * mocked, and its entry stream never emits, so only the calls the view model makes while it is
 * being built are recorded. The scheduler is never advanced, so the reload it expects has to
 * happen during construction itself.
 */
using System.Reactive.Linq;
using DynamicData;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Widgets.Queue.Controls;

namespace CYTEREN.UI.UnitTests.Widgets.Queue.Controls;

[TestFixture]
public class QueueCallsListTabViewModelTests
{
    /// <summary>
    /// The filter carries the account as text, so 2000 is expected back as the GroupId "2000".
    /// </summary>
    private const int QueueAccountId = 2000;

    [Test]
    public void Ctor_MissedFolder_LoadReloadsWithTheQueueFilter()
    {
        // given
        var mockCallListService = new Mock<ICallListService>();
        // Observable.Never keeps the entry stream open but empty, so no list changes take part in
        // the test.
        mockCallListService.Setup(x => x.Connect()).Returns(Observable.Never<IChangeSet<UciCallListEntry>>());

        // when
        _ = new QueueCallsListTabViewModel(QueueAccountId, CallFolder.Missed, mockCallListService.Object, Mock.Of<IUciCallListService>(),
                                           Mock.Of<IPhoneService>(), Mock.Of<IDialogService>(), new TestScheduler());

        // then: only a reload makes the service take the tab's filter instead of its default one.
        mockCallListService.Verify(x => x.Load(It.Is<CallListFilter>(filter => filter.CallFolder == CallFolder.Missed && filter.GroupId == "2000"), true), Times.Once);
    }
}
