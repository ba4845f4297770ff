/*
 * Drives a workspace widget for the one queue chosen by ContentInfo, fed by two sources. From the
 * group service's settings it picks the entry whose GroupId is the queue account id and shows it
 * as GroupViewModel; ErrorOccured is set while there is none. Connection-state events rebuild the
 * statistics, agents and calls view models on the dispatcher whenever the connection is up and
 * ContentInfo is set. The latest event is kept, so a ContentInfo set later still triggers the
 * build. Title follows the queue name, and disposal ends the subscriptions, disposes the children
 * and unregisters from the event service.
 */
using NLog;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci.Group;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.ViewModels.Widgets.Base;
using CYTEREN.UI.ViewModels.Widgets.Groups.Controls;
using CYTEREN.UI.ViewModels.Widgets.Queue.Controls;
using SolvaRia.Utils.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using CYTEREN.UI.Helper;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Various;
using CYTEREN.Utils;

namespace CYTEREN.UI.ViewModels.Widgets.Queue
{
    public class QueueViewModel : WidgetViewModel,
                                  IEventReceiver,
                                  IContentInfo<QueueContentInfo>
    {
        #region Data members

        private readonly NLog.Logger _logger = NLogConfigurator.GetLogger4CurrentClass();

        public List<EventTypeFilter> EventTypeFilters { get; } = new();

        /// <summary>
        /// This is the only event type requested from the event service; OnEventReceived checks the
        /// type again before it casts.
        /// </summary>
        public List<EventType> EventTypes { get; } = [ EventType.UciConnectionStateChanged ];

        private readonly string _widgetId;
        private readonly IEnumerable<UciGroupSetting> _widgetGroupInfos;
        private QueueContentInfo _contentInfo;
        private GroupViewModel _groupViewModel;
        private QueueStatisticsViewModel _queueStatisticsViewModel;
        private QueueAgentsViewModel _queueAgentsViewModel;
        private QueueCallsViewModel _queueCallsViewModel;

        private readonly IEventService _eventService;
        /// <summary>
        /// Written by OnEventReceived and read by the ContentInfo subscription. It is volatile so
        /// that a reference written on one thread is seen by reads on another.
        /// </summary>
        private volatile UciConnectionStateEvent _lastUciConnectionStateEvent;

        private bool _disposed;
        private readonly IDisposable _lastUciGroupSettingsSubscribe;
        private readonly IDisposable _titleSubscribe;
        private readonly IDisposable _groupViewModelSubscribe;
        private readonly IDisposable _errorOccuredSubscribe;
        private readonly IDisposable _contentInfoSubscribe;
        private ObservableAsPropertyHelper<string> _title;
        private ObservableAsPropertyHelper<IEnumerable<UciGroupSetting>> _lastUciGroupSettings;

        #endregion

        #region Construction and Destruction

        public QueueViewModel(IUciGroupService uciGroupService = null,
                              IEventService eventService = null,
                              IScheduler scheduler = null)
        {
            uciGroupService ??= Locator.Current.GetService<IUciGroupService>();
            _eventService = eventService ?? Locator.Current.GetService<IEventService>();
            // Registration happens before the subscriptions below exist. An event handled this
            // early only records the connection state, because ContentInfo is still null.
            _eventService.Register(this);

            // Settings are observed on the task pool by default, so LastUciGroupSettings can
            // change off the UI thread. The group pipeline below moves back to the main thread
            // before it assigns GroupViewModel.
            _lastUciGroupSettingsSubscribe = uciGroupService.UciGroupSettingsChanged
                                                  .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
                                                  .ToPropertyEx(this, x => x.LastUciGroupSettings);

            _titleSubscribe = this.WhenAnyValue(x => x.ContentInfo)
                                  .WhereNotNull()
                                  .Select(contentInfo => contentInfo.QueueName)
                                  .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                  .ToPropertyEx(this, x => x.Title);

            // GetAssociatedQueue reduces the latest settings and ContentInfo to the matching
            // setting. The Where passes a result only when it is null or no group view model
            // exists yet, so once a group is shown, later matches are ignored and the existing
            // view model stays. If the queue's setting disappears, null passes, the old view model
            // is disposed and GroupViewModel becomes null.
            _groupViewModelSubscribe = this.WhenAnyValue(x => x.LastUciGroupSettings,
                                                         x => x.ContentInfo,
                                                         GetAssociatedQueue)
                                           .Where(uciGroupSetting => uciGroupSetting == null || GroupViewModel == null)
                                           .Select(CreateGroupViewModel)
                                           .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                           .Subscribe(groupViewModel =>
                                                      {
                                                          // The reference check stops the instance being
                                                          // assigned from being disposed; with a new instance
                                                          // or null, the old one is disposed first.
                                                          if (!ReferenceEquals(GroupViewModel, groupViewModel))
                                                              GroupViewModel?.Dispose();
                                                          GroupViewModel = groupViewModel;
                                                      });

            // ErrorOccured is true whenever GroupViewModel is null, including before any settings
            // have arrived.
            _errorOccuredSubscribe = this.WhenAnyValue(x => x.GroupViewModel)
                                         .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                                         .Subscribe(groupViewModel => ErrorOccured = groupViewModel == null);

            // The connection state replayed at registration can arrive before ContentInfo is set;
            // the queue controls are then built once ContentInfo arrives.
            _contentInfoSubscribe = this.WhenAnyValue(x => x.ContentInfo)
                                        .WhereNotNull()
                                        .Where(_ => _lastUciConnectionStateEvent != null)
                                        .Subscribe(_ => OnUciConnectionStateChanged(_lastUciConnectionStateEvent));
        }

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // The subscriptions end before the child view models are cleaned, so no
                    // pipeline can assign a new group view model afterwards.
                    _lastUciGroupSettingsSubscribe?.Dispose();
                    _titleSubscribe?.Dispose();
                    _groupViewModelSubscribe?.Dispose();
                    _errorOccuredSubscribe?.Dispose();
                    _contentInfoSubscribe?.Dispose();
                    // The group view model and the queue controls are disposed here.
                    CleanGroup();
                    CleanQueue();
                    _eventService.Unregister(this);
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Events

        /// <summary>
        /// Stores the event before handling it, so the ContentInfo subscription can replay the
        /// latest state. The cast assumes that every event of this type is a
        /// UciConnectionStateEvent.
        /// </summary>
        public async Task OnEventReceived(EventBase eventBase)
        {
            if (eventBase.EventType == EventType.UciConnectionStateChanged)
            {
                _lastUciConnectionStateEvent = (UciConnectionStateEvent)eventBase;
                await OnUciConnectionStateChanged(_lastUciConnectionStateEvent);
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Disposes the group and queue view models on the dispatcher. GroupViewModel is then null,
        /// so the next change of settings or ContentInfo passes the group pipeline's filter and
        /// builds a new group view model. The queue controls come back on the next connected event.
        /// </summary>
        public void CleanUpData(bool userChanged)
        {
            _logger.Debug("");
            DispatcherHelper.Invoke(() =>
                                    {
                                        CleanGroup();
                                        CleanQueue();
                                    });
        }

        #endregion

        #region Event handler

        /// <summary>
        /// Compares GroupId with the string form of the queue account id, so account 42 selects the
        /// setting whose GroupId is "42". No match gives null, and more than one match makes
        /// SingleOrDefault throw.
        /// </summary>
        private UciGroupSetting GetAssociatedQueue(IEnumerable<UciGroupSetting> uciGroupSettings,
                                                   QueueContentInfo contentInfo)
        {
            if (uciGroupSettings == null || contentInfo == null)
            {
                return null;
            }

            return uciGroupSettings.SingleOrDefault(uciGroupSetting => uciGroupSetting.GroupId.Equals(ContentInfo.QueueAccountId.ToString()));
        }

        /// <summary>
        /// A null setting yields a null view model, which clears GroupViewModel; otherwise the
        /// setting is wrapped in a proxy before it is handed to the group view model.
        /// </summary>
        private GroupViewModel CreateGroupViewModel(UciGroupSetting uciGroupSetting)
        {
            if (uciGroupSetting == null)
            {
                return null;
            }

            return new GroupViewModel(new UciGroupSettingProxy(uciGroupSetting));
        }

        /// <summary>
        /// A disconnect returns early and leaves the existing queue controls in place. On a
        /// connect, the account id is read before the dispatcher call; then the old controls are
        /// disposed and three new ones are created, so every connected event rebuilds all three. No
        /// services are passed, so QueueAgentsViewModel resolves its own from the locator.
        /// </summary>
        private async Task OnUciConnectionStateChanged(UciConnectionStateEvent uciConnectionStateEvent)
        {
            if (!uciConnectionStateEvent.UciConnected)
            {
                return;
            }

            if (ContentInfo == null)
            {
                return;
            }

            int queueAccountId = ContentInfo.QueueAccountId;
            _logger.Trace($"Create queue controls with account id {queueAccountId}");

            await DispatcherHelper.InvokeAsync(() =>
                                               {
                                                   CleanQueue();
                                                   QueueStatisticsViewModel = new QueueStatisticsViewModel(queueAccountId);
                                                   QueueAgentsViewModel = new QueueAgentsViewModel(queueAccountId);
                                                   QueueCallsViewModel = new QueueCallsViewModel(queueAccountId);
                                               });
        }

        private void CleanGroup()
        {
            _logger.Trace("Clean group control");
            GroupViewModel?.Dispose();
            GroupViewModel = null;
        }

        /// <summary>
        /// Each control is disposed and then set to null, so a second call finds nothing left to
        /// dispose.
        /// </summary>
        private void CleanQueue()
        {
            _logger.Trace("Clean queue controls");
            QueueStatisticsViewModel?.Dispose();
            QueueStatisticsViewModel = null;
            QueueAgentsViewModel?.Dispose();
            QueueAgentsViewModel = null;
            QueueCallsViewModel?.Dispose();
            QueueCallsViewModel = null;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Static placement data for the workspace. The widget opens at height 6 and width 4 and
        /// can shrink to height 3, but it cannot be made narrower than its default, because
        /// MinimalWidth equals DefaultWidth.
        /// </summary>
        public static AttachableInfo AttachableInfo { get; } = new()
        {
            Title = string.Empty,
            IconUri = ImageManager.GetIconUri("iqueue.svg"),
            WorkspaceFrameContentType = WorkspaceFrameContentType.Queue,
            AttachableGroup = AttachableGroup.Telephony,
            AttachableType = CYTEREN.UI.Controls.AttachableType.Static,
            WorkspaceFrameContentFilterType = null,
            WorkspaceFrameContentInfoType = typeof(QueueContentInfo),
            DefaultHeight = 6,
            DefaultWidth = 4,
            MinimalHeight = 3,
            MinimalWidth = 4
        };

        /// <summary>
        /// Setting the same instance again raises no change, so the title, group and
        /// connection-replay pipelines do not run again.
        /// </summary>
        [Reactive]
        public QueueContentInfo ContentInfo
        {
            get => _contentInfo;
            set => this.RaiseAndSetIfChanged(ref _contentInfo, value);
        }

        [Reactive]
        public GroupViewModel GroupViewModel
        {
            get => _groupViewModel;
            set => this.RaiseAndSetIfChanged(ref _groupViewModel, value);
        }

        [Reactive]
        public QueueStatisticsViewModel QueueStatisticsViewModel
        {
            get => _queueStatisticsViewModel;
            set => this.RaiseAndSetIfChanged(ref _queueStatisticsViewModel, value);
        }

        [Reactive]
        public QueueAgentsViewModel QueueAgentsViewModel
        {
            get => _queueAgentsViewModel;
            set => this.RaiseAndSetIfChanged(ref _queueAgentsViewModel, value);
        }

        [Reactive]
        public QueueCallsViewModel QueueCallsViewModel
        {
            get => _queueCallsViewModel;
            set => this.RaiseAndSetIfChanged(ref _queueCallsViewModel, value);
        }

        [ObservableAsProperty]
        public string Title => _title?.Value;

        [ObservableAsProperty]
        public IEnumerable<UciGroupSetting> LastUciGroupSettings => _lastUciGroupSettings?.Value;

        #endregion

        #region Explicit Interface members

        /// <summary>
        /// Content set through the interface is cast to QueueContentInfo. A value of another type
        /// throws InvalidCastException, while null clears ContentInfo.
        /// </summary>
        ContentInfo IContentInfo.ContentInfo
        {
            get => ContentInfo;
            set => ContentInfo = (QueueContentInfo)value;
        }

        #endregion
    }
}
