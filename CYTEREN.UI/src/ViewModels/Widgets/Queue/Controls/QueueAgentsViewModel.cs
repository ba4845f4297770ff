/*
 * Keeps a read-only collection, sorted by name, of view models for the agents currently logged
 * into one queue account. Agents come from the queue service and are matched to their account data
 * through an asynchronous lookup. Each one is wrapped in a QueueAgentViewModel and bound on the
 * given scheduler, which defaults to the main thread. The single subscription made in the
 * constructor drives all of this; disposing it ends updates and lets DisposeMany release the agent
 * view models still in the list.
 */
using System.Threading.Tasks;
using DynamicData;
using DynamicData.Binding;
using ReactiveUI;
using Splat;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.Account;
using CYTEREN.Domain.Models.Uci.IQueue;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models;
using System;
using System.Collections.ObjectModel;
using System.Reactive.Concurrency;
using System.Reactive.Linq;

namespace CYTEREN.UI.ViewModels.Widgets.Queue.Controls
{
    public class QueueAgentsViewModel : DisposableReactiveObject
    {
        private readonly IUciAccountService _uciAccountService;
        private bool _disposed;
        private readonly IDisposable _queueAgentViewModelsSubscribe;

        #region Construction and Destruction

        public QueueAgentsViewModel(int queueAccountId,
                                    IUciQueueService uciQueueService = null,
                                    IUciAccountService uciAccountService = null,
                                    IScheduler scheduler = null)
        {
            // Services not passed in are resolved from the Splat locator. The account service is
            // kept in a field because CreateUciUserAgentAsync uses it for every agent that enters
            // the list.
            _uciAccountService = uciAccountService ?? Locator.Current.GetService<IUciAccountService>();          
            uciQueueService ??= Locator.Current.GetService<IUciQueueService>();

            var sourceQueueAgents = uciQueueService.ConnectAgents(queueAccountId);

            // AutoRefreshOnObservable re-runs the filter when an agent logs in or out, so the list
            // follows login state without the source changing. Agents whose account lookup yields
            // null are dropped by the second Filter, and DisposeMany disposes each agent view model
            // when it leaves the list.
            _queueAgentViewModelsSubscribe = sourceQueueAgents
                                            .AutoRefreshOnObservable(x => x.UciQueueAgentState.IsLoggedInChanged)
                                            .Filter(x => x.UciQueueAgentState.IsLoggedIn)
                                            .Sort(SortExpressionComparer<UciQueueAgent>.Ascending(x => x.Name))
                                            .TransformAsync(CreateUciUserAgentAsync)
                                            .Filter(uciUserAgent => uciUserAgent != null)
                                            .Transform(uciUserAgent => new QueueAgentViewModel(uciUserAgent))
                                            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                            .Bind(out _queueAgentViewModels)
                                            .DisposeMany()
                                            .Subscribe();
        }

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _queueAgentViewModelsSubscribe?.Dispose();
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Event handler

        /// <summary>
        /// Returns null when the agent is null, its AccountId is zero or negative, or the search by
        /// id finds no account; the next Filter drops every null. For example, an agent with
        /// AccountId 0 never reaches the list, while AccountId 17 is searched as the string "17".
        /// </summary>
        private async Task<UciUserAgent> CreateUciUserAgentAsync(UciQueueAgent uciQueueAgent)
        {
            if (uciQueueAgent == null)
            { 
                return null;
            }

            var accountId = uciQueueAgent.AccountId;
            if(accountId <= 0)
            {
                return null;
            }

            UciUserData accountData = await _uciAccountService.SearchAccountAsync(UciUserDataSearchType.SearchById, accountId.ToString());

            if(accountData == null)
            {
                return null;
            }
            return new UciUserAgent(uciQueueAgent, accountData);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Assigned through the out parameter of Bind in the constructor, which is why the field
        /// can be readonly.
        /// </summary>
        private readonly ReadOnlyObservableCollection<QueueAgentViewModel> _queueAgentViewModels;
        public ReadOnlyObservableCollection<QueueAgentViewModel> QueueAgentViewModels => _queueAgentViewModels;
        #endregion
    }
}
