/*
 * Builds the queue widget's fixed set of three tabs for one queue account: the live queue first,
 * then the received and the missed call lists. Disposing this object disposes all three tabs.
 */
using System.Collections.Generic;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.UI.Models;

namespace CYTEREN.UI.ViewModels.Widgets.Queue.Controls;

public class QueueCallsViewModel : DisposableReactiveObject
{
    private bool _disposed;

    public List<QueueCallsTabViewModel> QueueCallsChoices { get; private set; }

    public QueueCallsViewModel(int queueAccountId, IUciQueueService? uciQueueService = null, ICallListService? callListService = null)
    {
        // The list order is the tab order. No scheduler is passed, so every tab falls back to the
        // main-thread scheduler, and the list tabs resolve their phone and dialog services
        // themselves.
        QueueCallsChoices = new List<QueueCallsTabViewModel>
        {
            new QueueCallsQueueTabViewModel(queueAccountId, uciQueueService),
            new QueueCallsListTabViewModel(queueAccountId, CallFolder.Received, callListService),
            new QueueCallsListTabViewModel(queueAccountId, CallFolder.Missed, callListService)
        };
    }

    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                // Each tab is disposed first. The list is then emptied and set to null, so later
                // Dispose calls find nothing to release.
                QueueCallsChoices?.ForEach(queueCallsTabViewModel =>
                {
                    queueCallsTabViewModel?.Dispose();
                });
                QueueCallsChoices?.Clear();
                QueueCallsChoices = null;
            }
            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
