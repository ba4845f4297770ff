/*
 * Tests FocusAreaViewModel on top of a real MainViewModel, with every service replaced by a Moq
 * mock. SetUp builds both view models on one TestScheduler. A test pushes values through subjects
 * or the notification source list at a virtual tick, then advances the scheduler before it reads
 * properties or verifies calls. The do-not-disturb tests change the UciUserState that the user
 * state mock hands out, then check which value the toggle command sends back to the service.
 * TearDown resets the shared notification list and the locator registration between tests.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using DynamicData;
using DynamicData.Binding;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using ReactiveUI;
using ReactiveUI.Testing;
using Splat;
using CYTEREN.Domain.Models;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Models.Chat;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci.Redirect;
using CYTEREN.Domain.Models.Uci.UserState;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models.Notifications;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels;

using de.cyteren.integration.uci.java.v30.types;
using CYTEREN.UI.ViewModels.Workspace;

namespace CYTEREN.UI.UnitTests;

using CYTEREN.UI.ViewModels.FocusArea;
using CYTEREN.UI.ViewModels.FocusArea.Controls;


[TestFixture]
public class FocusAreaViewModelTests
{
    /// <summary>
    /// This list lives for the whole fixture. Each ConnectNotifications call returns a new
    /// connection to it, so items added in a test reach the view models that subscribed in SetUp.
    /// </summary>
    private ISourceList<INotification> _notificationSourceList = null!;
    /// <summary>
    /// A plain Subject keeps no value, so a name is only seen if it is pushed after something has
    /// subscribed. The test pushes only after both view models are built.
    /// </summary>
    private Subject<string> _ownUserNameChanged = null!;
    private Mock<IUciUserStateService> _uciUserStateServiceMock = null!;
    private Mock<INotificationService> _notificationServiceMock = null!;
    /// <summary>
    /// Every GetOwnUserStateAsync call returns this same instance, so calling Update on it inside a
    /// test changes what the view models read.
    /// </summary>
    private UciUserState _uciUserState = null!;
    private MainViewModel _mainViewModel = null!;

    /// <summary>
    /// Both view models get this scheduler, so one AdvanceTo drives the timed work of each.
    /// </summary>
    private TestScheduler _scheduler = null!;
    private FocusAreaViewModel _focusAreaViewModel = null!;

    [OneTimeSetUp]
    public void OneTimeSetUp()
    {
        // One notification list for the whole fixture; TearDown empties it after each test.
        _notificationSourceList = new SourceList<INotification>();
    }

    [SetUp]
    public void SetUp()
    {
        _scheduler = new TestScheduler();
        _ownUserNameChanged = new Subject<string>();
        _uciUserState = new UciUserState();

        _uciUserStateServiceMock = new Mock<IUciUserStateService>();
        _uciUserStateServiceMock.Setup(x => x.OwnUserNameChanged).Returns(_ownUserNameChanged);
        // The main view model builds its own presence view model from this user state once the
        // scheduler runs, and the focus area reads the do-not-disturb state from there.
        _uciUserStateServiceMock.Setup(x => x.GetOwnUserStateAsync()).Returns(() => Task.FromResult(_uciUserState));
        // The toggle tests verify the argument of this call. Returning an already completed task
        // lets the command's await finish at once.
        _uciUserStateServiceMock.Setup(x => x.SetTelephonyDndAsync(It.IsAny<bool>())).Returns(Task.CompletedTask);

        _notificationServiceMock = new Mock<INotificationService>();
        _notificationServiceMock.Setup(x => x.ConnectNotifications()).Returns(() => _notificationSourceList.Connect());
        // The subject is created once here, answers every read of the counter stream and is never
        // pushed.
        _notificationServiceMock.Setup(x => x.NotificationCounterChanged).Returns(new Subject<int>());
        // The notification view models get the notification service from the locator; the
        // registration is removed again in TearDown.
        Locator.CurrentMutable.RegisterConstant(_notificationServiceMock.Object, typeof(INotificationService));

        // The other services only have to give streams that stay silent and empty lists.
        var uciConnectionServiceMock = new Mock<IUciConnectionService>();
        uciConnectionServiceMock.Setup(x => x.IsUciConnectedChanged).Returns(new Subject<bool>());
        var uciPhoneServiceMock = new Mock<IUciPhoneService>();
        uciPhoneServiceMock.Setup(x => x.PrimaryPhoneChanged).Returns(new Subject<string>());
        var uciRedirectServiceMock = new Mock<IUciRedirectService>();
        // The lambda gives each caller a new, empty redirect list.
        uciRedirectServiceMock.Setup(x => x.Connect()).Returns(() => new SourceList<UciRedirectSetting>().Connect());
        var uciCallServiceMock = new Mock<IUciCallService>();
        var dialogServiceMock = new Mock<IDialogService>();

        _mainViewModel = new MainViewModel(uciConnectionService: uciConnectionServiceMock.Object,
                                           notificationService: _notificationServiceMock.Object,
                                           dialogService: dialogServiceMock.Object,
                                           uciUserStateService: _uciUserStateServiceMock.Object,
                                           uciCallService: uciCallServiceMock.Object,
                                           uciPhoneService: uciPhoneServiceMock.Object,
                                           uciRedirectService: uciRedirectServiceMock.Object,
                                           scheduler: _scheduler);
        // It receives the same mock objects as the main view model, so both see one set of
        // streams.
        _focusAreaViewModel = new FocusAreaViewModel(_mainViewModel, uciConnectionServiceMock.Object, _uciUserStateServiceMock.Object,
                                                     uciPhoneServiceMock.Object, uciRedirectServiceMock.Object,
                                                     _notificationServiceMock.Object, dialogServiceMock.Object, _scheduler);
    }

    [TearDown]
    public void TearDown()
    {
        _notificationSourceList.Clear();
        // Splat's UnregisterCurrent drops the most recent registration for the type, which is the
        // one SetUp added, so registrations do not pile up from test to test.
        Locator.CurrentMutable.UnregisterCurrent(typeof(INotificationService));
    }
    
    
    [Test]
    public void OwnUserNameProperty_ReturnsCorrectValue_WhenCalled()
    {
        // The name is pushed at tick 1, after both view models exist; the same push made before
        // any subscription would be lost by the Subject.
        _scheduler.Schedule(
            TimeSpan.FromTicks(1),
            () => _ownUserNameChanged.OnNext("testUser")
        );
        // Advancing to tick 2 runs the tick-1 push and anything queued up to tick 2.
        _scheduler.AdvanceTo(2);
        
        Assert.AreEqual("testUser", _focusAreaViewModel.OwnUserName);
    }
    
    [Test]
    public void NotificationsProperty_ReturnsCorrectValues_WhenCalled()
    {
        _scheduler.Schedule(
            TimeSpan.FromTicks(1),
            () => 
            {
              // All three kinds are added in one range. The assertions expect one view model per
              // item, in the same order: call, chat message, voicemail.
              _notificationSourceList.AddRange(new List<INotification>
              {
                new CallNotification(new CallParticipant(new Call(), "")
                {
                    ConnectedTimestamp = DateTime.Now
                }),
                new ChatMessageNotification(new ChatMessage(string.Empty,string.Empty,string.Empty,string.Empty,false,DateTime.Now.AddMinutes(-1),false,string.Empty,null)),
                new VoicemailNotification()
              });
            }
        );
        _scheduler.AdvanceTo(2);
        
        var notifications = _focusAreaViewModel.Notifications;
        Assert.AreEqual(3, notifications.Count);
        Assert.IsInstanceOf<CallNotificationViewModel>(notifications[0]);
        Assert.IsInstanceOf<ChatMessageNotificationViewModel>(notifications[1]);
        Assert.IsInstanceOf<VoicemailNotificationViewModel>(notifications[2]);
    }
    
    [Test]
    public async Task ToggleDndAsync_CallsSetTelephonyDndAsync_WithCorrectArgument()
    {
        // Do-not-disturb starts off, so toggling must ask the service to turn it on.
        var userState = new UserState();
        userState.setDoNotDisturbSetting(false);
        _uciUserState.Update(userState);
            
        // Advancing to tick 1 runs the pending scheduler work, so the state set above is in place
        // before the command reads it.
        _scheduler.AdvanceTo(1);
    
        _focusAreaViewModel.CommandToggleDnd.Execute().Subscribe();
      // The delay gives the command's asynchronous work time to reach the mock before the verify.
      await Task.Delay(50);
        _uciUserStateServiceMock.Verify(x => x.SetTelephonyDndAsync(true), Times.Once);
    }
    
    [Test]
    public void ToggleDndAsync_CallsSetTelephonyDndAsync_WithCorrectArgument_WhenDoNotDisturbIsTrue()
    {
        var userState = new UserState();
        // With do-not-disturb on, the toggle must send false.
        userState.setDoNotDisturbSetting(true);
        _uciUserState.Update(userState);
    
        _scheduler.AdvanceTo(2);
    
        _focusAreaViewModel.CommandToggleDnd.Execute().Subscribe();
        
        _uciUserStateServiceMock.Verify(x => x.SetTelephonyDndAsync(false), Times.Once);
    }

    [Test]
    public void CommandClearNotifications_CallsClearNotifications_WhenExecuted()
    {
        // No scheduler advance is used here; the verify expects exactly one ClearNotifications
        // call from executing the command.
        _focusAreaViewModel.CommandClearNotifications.Execute().Subscribe();
        _notificationServiceMock.Verify(x => x.ClearNotifications(), Times.Once);
    }
}
