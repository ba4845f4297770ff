using System;
using System.Reactive.Concurrency;
using System.Reactive.Subjects;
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
/// Only the call group list is built here; the scheduler, the mocks and the view model are never
/// assigned in this fixture, so each test relies on them being set before it runs.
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
