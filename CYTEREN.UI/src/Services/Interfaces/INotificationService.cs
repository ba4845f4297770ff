using System;
using DynamicData;
using CYTEREN.UI.Models.Notifications;

namespace CYTEREN.UI.Services.Interfaces;

/// <summary>
/// Holds the notifications shown in the focus area and counts the ones not yet seen.
/// </summary>
public interface INotificationService
{
    IObservable<int> NotificationCounterChanged { get; }

    IObservable<IChangeSet<INotification>> ConnectNotifications();

    void AddNotification(INotification notification);

    void RemoveNotification(INotification notification);

    void ClearNotifications();

    void ClearChatNotifications(string jabberId);

    void ResetNotificationCounter();
}
