/*
 * Checks that a call hung up while still ringing leaves one call notification. The phone service
 * mock hands the notification service a live call group list, so the test drives the service only
 * by changing that list and the call in it.
 */
using System;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using DynamicData;
using Moq;
using NUnit.Framework;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models.Notifications;
using CYTEREN.UI.Services;

namespace CYTEREN.UI.UnitTests;

[TestFixture]
public class NotificationServiceTests
{
    /// <summary>
    /// The phone service is faked over a call group list; the incoming call is hung up while it
    /// still rings.
    /// </summary>
    [Test]
    public void IncomingCallHungUpWhileRinging_AddsCallNotification()
    {
        var callGroups = new SourceList<CallGroup>();
        var phoneServiceMock = new Mock<IPhoneService>();
        // Connect returns the list's change stream, so later adds and updates reach the service.
        phoneServiceMock.Setup(x => x.Connect()).Returns(callGroups.Connect());
        var notificationService = new NotificationService(phoneServiceMock.Object, new Mock<IUciFaxListService>().Object, new Mock<IEventService>().Object);
        // AsObservableList keeps a current copy of the notifications to assert on.
        var notifications = notificationService.ConnectNotifications().AsObservableList();

        var call = new Call();
        call.setId(Guid.NewGuid().ToString());
        call.setCallerNumber("0301234");
        call.setState(CallState.INCOMING);
        var callGroup = new CallGroup(call, "");
        callGroups.Add(callGroup);
        call.setState(CallState.HANGUP);
        // The group stays in the list; only its call state changes to HANGUP.
        callGroup.UpdateFromUciCall(call, "");

        // Exactly(1) also fails if the ringing and the hangup each add a notification.
        Assert.That(notifications.Items, Has.Exactly(1).InstanceOf<CallNotification>());
    }
}
