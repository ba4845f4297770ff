using System;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using de.cyteren.integration.uci.java.v30.types;
using DynamicData;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels;

namespace CYTEREN.UI.UnitTests;

/// <summary>
/// The call group list is built once for the fixture; the scheduler, the mocks and the view model
/// are built anew before each test.
/// </summary>
[TestFixture]
public class QuickCallManagerViewModelTests
{
    private ISourceList<Domain.Models.Calls.CallGroup> _callGroups;
    private Mock<IPhoneService> _phoneServiceMock;
    private Mock<IDialogService> _dialogServiceMock;
    private TestScheduler _scheduler;
    private QuickCallManagerViewModel _viewModel;

    [OneTimeSetUp]
    public void OneTimeSetUp()
    {
        // Created once for the whole fixture, so call groups added by one test stay visible to the
        // tests after it.
        _callGroups = new SourceList<Domain.Models.Calls.CallGroup>();
    }

    [SetUp]
    public void SetUp()
    {
        _scheduler = new TestScheduler();
        _dialogServiceMock = new Mock<IDialogService>();
        _phoneServiceMock = new Mock<IPhoneService>();
        // The phone service is faked over the call group list: a call state event adds a call group
        // for its call, and the ongoing call count and the primary call group follow the list.
        _phoneServiceMock.Setup(x => x.OngoingCallsCountChanged).Returns(_callGroups.CountChanged);
        _phoneServiceMock.Setup(x => x.PrimaryCallGroupChanged)
            .Returns(_callGroups.Connect().QueryWhenChanged(callGroups => callGroups.FirstOrDefault()));
        _phoneServiceMock.Setup(x => x.OnEventReceived(It.IsAny<UciCallStateEvent>()))
            .Callback<EventBase>(eventBase => _callGroups.Add(new Domain.Models.Calls.CallGroup(((UciCallStateEvent)eventBase).Call, string.Empty)))
            .Returns(Task.CompletedTask);
        // A new view model for each test, driven by this test's scheduler.
        _viewModel = new QuickCallManagerViewModel(_phoneServiceMock.Object, _dialogServiceMock.Object, _scheduler);
    }

    [Test]
    public void NoActiveCall_SetIsCallActive_ReturnsFalse()
    {
        _scheduler.AdvanceTo(0);
        Assert.That(_viewModel.IsCallActive, Is.False);
    }

    [Test]
    public void ActiveCalls_SetIsCallActive_ReturnsTrue()
    {
        // The activation and the call state event run together at tick 1, so the view model is
        // subscribed before the event reaches it.
        _scheduler.Schedule(TimeSpan.FromTicks(1), () =>
        {
            _viewModel.Activator.Activate();
            _phoneServiceMock.Object.OnEventReceived(new UciCallStateEvent
            {
                Call = new Call()
            }); 
        });
        _scheduler.AdvanceTo(3);
        Assert.That(_viewModel.IsCallActive, Is.True);
    } 
    
    [Test]
    public void IsNotIdle_SetIsCallNotificationActive_ReturnsTrue()
    {
        _scheduler.Schedule(TimeSpan.FromTicks(1), () =>
        {
            _viewModel.Activator.Activate();
            _phoneServiceMock.Object.OnEventReceived(new UciCallStateEvent
            {
                Call = new Call()
            }); 
        });
        // At tick 0 the scheduled work has not run yet, so the panel must still be hidden.
        _scheduler.AdvanceTo(0);
        Assert.That(_viewModel.IsFloatingCallManagerVisible, Is.False);
        _scheduler.AdvanceTo(3);
        Assert.That(_viewModel.IsFloatingCallManagerVisible, Is.True);
    }
}
