/*
 * Defines two layers of notification view model. The non-generic base exposes a title, image URI
 * and timestamp that only derived classes may set. The generic layer holds the typed notification
 * and a command that removes it through the notification service. That service comes from the
 * constructor argument, or from Splat's Locator when the argument is null.
 */
using System;
using System.Reactive;
using ReactiveUI;
using Splat;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Notifications;
using CYTEREN.UI.Services.Interfaces;

namespace CYTEREN.UI.ViewModels.FocusArea.Controls.Base;

public abstract class NotificationViewModel : DisposableReactiveObject
{
    public string? Title { get; protected set; }

    public Uri? ImageUri { get; protected set; }

    public DateTime Timestamp { get; protected set; }
}

public abstract class NotificationViewModel<TNotification> : NotificationViewModel where TNotification : INotification
{
    private readonly INotificationService _notificationService;
    private bool _disposed;

    protected TNotification Notification { get; }

    public ReactiveCommand<Unit, Unit> CommandRemoveNotification { get; }

    protected NotificationViewModel(TNotification notification, INotificationService? notificationService = null)
    {
        _notificationService = notificationService ?? Locator.Current.GetService<INotificationService>()!;

        Notification = notification;
        // Running the command calls RemoveNotification, which hands the same notification instance
        // to the service.
        CommandRemoveNotification = ReactiveCommand.Create(RemoveNotification);
    }

    private void RemoveNotification()
    {
        _notificationService.RemoveNotification(Notification);
    }

    protected override void Dispose(bool disposing)
    {
        // The _disposed flag means repeated Dispose calls dispose the command only once, while the
        // base Dispose still runs on every call.
        if (!_disposed)
        {
            if (disposing)
            {
                CommandRemoveNotification?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
