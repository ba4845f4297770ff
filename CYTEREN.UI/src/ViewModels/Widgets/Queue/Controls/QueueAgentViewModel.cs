/*
 * Represents one agent in a queue. It owns a status field built from the agent and tracks the
 * agent's current queue call, exposing it as QueueCallViewModel. Each change of the call replaces
 * the previous call view model and disposes it, and a null call leaves the property null. Disposal
 * stops that stream before it disposes the view models it owns.
 */
using ReactiveUI.Fody.Helpers;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.IQueue;
using CYTEREN.UI.Models;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Chat.Interfaces;
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using ReactiveUI;

namespace CYTEREN.UI.ViewModels.Widgets.Queue.Controls
{
    public class QueueAgentViewModel : DisposableReactiveObject
    {
        private bool _disposed;
        private readonly IDisposable _queueCallSubscribe;
        [ObservableAsProperty]
        public QueueCallViewModel QueueCallViewModel { get; }

        public QueueAgentEntityStatusFieldViewModel QueueAgentEntityStatusFieldViewModel { get; private set; }

        #region Construction and Destruction

        public QueueAgentViewModel(UciUserAgent uciUserAgent,
            IPhoneService phoneService = null,
            IChatService chatService = null,
                                   IScheduler scheduler = null)
        {
            QueueAgentEntityStatusFieldViewModel = new QueueAgentEntityStatusFieldViewModel(uciUserAgent, phoneService,  chatService, scheduler);
            // Call changes are moved to the given scheduler, which defaults to the main thread.
            // ToPropertyEx uses Scheduler.Immediate so the property is set on that same thread
            // without a second hop.
            _queueCallSubscribe = uciUserAgent.UciQueueAgent.UciQueueCallChanged
                                              .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                              .Select(GetQueueCallViewModel)
                                              .ToPropertyEx(this, x => x.QueueCallViewModel, scheduler: Scheduler.Immediate);
        }

        private QueueCallViewModel GetQueueCallViewModel(UciQueueCall uciQueueCall)
        {
            // The property still holds the previous call view model at this point, because it only
            // takes the new value after this method returns.
            QueueCallViewModel?.Dispose();
            if(uciQueueCall != null)
            {
                return new QueueCallViewModel(uciQueueCall);
            }
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _queueCallSubscribe?.Dispose();
                    QueueAgentEntityStatusFieldViewModel?.Dispose();
                    QueueCallViewModel?.Dispose();
                    QueueAgentEntityStatusFieldViewModel = null;
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
