/*
 * Connects the application to an XMPP chat server and keeps observable lists of peer-to-peer
 * chats, multi-user chat rooms and search results for the presentation layer. A configuration
 * event or an explicit cleanup call puts a login or logout delegate on the inherited async queue.
 * Login opens the local history database, connects, authenticates, wires this instance in as
 * connection, packet, chat and invitation listener, and then loads sessions and starts archive
 * synchronization. Incoming packets pass through accept and processPacket and are handed to the
 * archive, ping and carbon-copy handlers. Logout tears all of this down again and clears the
 * connection state fields, which most public methods check before they act.
 */
using DynamicData;
using java.lang;
using NetSparkle;
using NLog;
using org.jivesoftware.smack;
using org.jivesoftware.smack.filter;
using org.jivesoftware.smack.packet;
using org.jivesoftware.smack.provider;
using org.jivesoftware.smackx;
using org.jivesoftware.smackx.forward;
using org.jivesoftware.smackx.muc;
using SolvaRia.Utils.Utils;
using CYTEREN.Domain.Models;
using CYTEREN.Domain.Models.Chat;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci.Group;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Messaging;
using CYTEREN.Domain.Services.Rest.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Utils;
using CYTEREN.Localization;
using CYTEREN.Utils;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using java.util;
using CYTEREN.Domain.Models.Events.Enums;

namespace CYTEREN.Domain.Services.Chat
{
    /// <summary>
    /// Business logic for the chat feature.
    /// Wraps Openfire's Smack API in order to avoid dependency between presentation layer on Openfire.
    /// </summary>
    public class ChatService : AsyncQueue<Func<Task>>, 
        ConnectionListener, PacketListener, PacketFilter, ChatManagerListener, InvitationListener, IEventReceiver, IChatService
    {
        /// <summary>
        /// Logger created per agent name in the constructor; every failure path below is logged
        /// through it rather than rethrown, except in CreateAndConfigureMultiUserChat.
        /// </summary>
        private readonly Logger _logger;
        private readonly IRestUsersService _restUsersService;
        private readonly IUciGroupService _uciGroupService;

        /// <summary>
        /// Connection parameters.Properties server, port, user and password are set after login.
        /// We keep these settings here while we are disconnected, so it becomes easy to re-connect.
        /// </summary>
        private ConnectionSettings _connectionSettings;

        /// <summary>
        /// The connection to the XMPP server (Openfire in our case).
        /// </summary>
        internal XMPPConnection OpenFireConnection { get; private set; }

        /// <summary>
        /// Instance of the Openfire Smack chat manager.
        /// It is used to create and search for chat instances and listen to their events.
        /// </summary>
        private ChatManager _chatManager;

        /// <summary>
        /// Set during login and cleared on logout; SetChatState uses a null-conditional call, so
        /// chat-state updates become no-ops while disconnected.
        /// </summary>
        private ChatStateManager _chatStateManager;

        /// <summary>
        /// User name for logging messages of class instance
        /// </summary>
        internal string AgentName { get; private set; }

        /// <summary>
        /// Service name reported by the server after login; ChatRoomServiceName, OwnJabberId and
        /// the multi-user chat nickname are all derived from it.
        /// </summary>
        private string XmppDomain { get; set; }

        /// <summary>
        /// Bare id "loginId@domain" built during login; OnReceivedArchivedMessages compares against
        /// it to drop archive replies that belong to an earlier login.
        /// </summary>
        internal string OwnJabberId { get; private set; }

        /// <summary>
        /// Own id plus the resource string used at login; EnableCarbonCopies uses it as the sender,
        /// so it has to be set before that call.
        /// </summary>
        private string _fullJabberId;

        /// <summary>
        /// Asks the user service on every read, without caching; any exception is logged and turned
        /// into an empty string, so callers never see a throw here.
        /// </summary>
        internal string DisplayName
        {
            get
            {
                try
                {
                    return _restUsersService.GetOwnName();
                }
                catch (System.Exception e)
                {
                    _logger.Error(e);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Nickname used when creating or joining rooms, such as in DestroyPersistentMultiUserChat
        /// and JoinPersistentMultiUserChat.
        /// </summary>
        private string MultiUserChatNickName
        {
            get
            {
                var name = DisplayName ?? string.Empty;
                // An empty display name falls back to the login id, so the nickname always has a
                // readable part.
                if (string.IsNullOrEmpty(name)) {
                    name = _connectionSettings.LoginId;
                }
                // Example: display name "A", login id "u1", domain "d" gives "A <u1@d>"; with no
                // display name it gives "u1 <u1@d>".
                return $"{name} <{_connectionSettings.LoginId}@{XmppDomain}>";
            }
        }

        /// <summary>
        /// Set only by connectionClosedOnError and reset by login, logout, successful reconnection
        /// and the retry path.
        /// </summary>
        public bool IsConnectionClosedOnError { get; private set; }

        /// <summary>
        /// State of the current message search; SearchMessages resets and fills these, and
        /// LoadMoreSearchResults continues from them.
        /// </summary>
        private string _lastSearchedJabberId;
        private string _lastSearchedString;
        /// <summary>
        /// Number of messages already fetched for the current search, used as the offset of the
        /// next history query.
        /// </summary>
        private int _nextSearchOffset;

        /// <summary>
        /// Prefix of the group chat service host; with domain "d" the rooms live under
        /// "chatrooms.d".
        /// </summary>
        private const string ChatRoomServiceShortName = "chatrooms";
        /// <summary>
        /// Non-negative, so BuildPresencePacket always converts the requested presence state for
        /// the packets this class sends.
        /// </summary>
        private const int PresencePriority = 5;

        /// <summary>
        /// Replays the last value to new subscribers, so a subscriber that attaches late still
        /// learns which session was requested last.
        /// </summary>
        private readonly ISubject<string> _lastRequestedChatSessionChanged = new ReplaySubject<string>(1);
        public IObservable<string> LastRequestedChatSessionChanged => _lastRequestedChatSessionChanged.AsObservable();

        internal readonly RosterController RosterController;

        private readonly ArchiveSyncController _archiveSyncController;

        private readonly FileTransferController _fileTransferController;
        internal readonly ChatHistoryController ChatHistoryController;
        
        /// <summary>
        /// Backing field; writes go through the property so every change is also pushed to
        /// _isLoggedInChanged.
        /// </summary>
        private bool _isLoggedIn;
        /// <summary>
        /// True as long we are connected with chat server
        /// </summary>
        public bool IsLoggedIn
        {
            get => _isLoggedIn;
            // Pushes on every assignment, even when the value is unchanged, so subscribers can
            // receive repeated true or false values.
            private set
            {
                _isLoggedIn = value;
                _isLoggedInChanged.OnNext(value);
            }
        }

        private readonly ISubject<bool> _isLoggedInChanged = new ReplaySubject<bool>(1);

        /// <summary>
        /// The replay subject hands a new subscriber the latest login state straight away.
        /// </summary>
        public IObservable<bool> IsLoggedInChanged => _isLoggedInChanged.AsObservable()
            .DefaultIfEmpty(false);

        /// <summary>
        /// Null-safe for the short time before the constructor has created the controller.
        /// </summary>
        public bool IsArchiveSynchronized => _archiveSyncController?.IsSynchronized ?? false;

        #region Chat Sessions

        /// <summary>
        /// Thread-safe list of all existing Peer2PeerChatSession instances.
        /// Chat sessions are accessible by the friendly name of their conversation partners.
        /// </summary>
        private readonly ISourceList<Peer2PeerChatSession> _peer2PeerChatSessionSourceList = 
            new SourceList<Peer2PeerChatSession>();

        /// <summary>
        /// Multi-user room sessions, keyed in lookups by their room JID (PeerJabberId) or, when
        /// destroying, by Name.
        /// </summary>
        private readonly ISourceList<MultiUserChatSession> _multiUserChatSessionSourceList =
            new SourceList<MultiUserChatSession>();

        /// <summary>
        /// One entry per peer and calendar day of matching messages, built by
        /// SearchMessageCollections.
        /// </summary>
        private readonly ISourceList<ChatMessageCollection> _searchResults =
            new SourceList<ChatMessageCollection>();

        /// <summary>
        /// Caches only non-empty roster names; it is cleared on logout so names from a previous
        /// login are not reused.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> _cachedDisplayNames =
            new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Declares which event categories this receiver wants; OnEventReceived acts only on the
        /// XMPP configuration event.
        /// </summary>
        public List<EventTypeFilter> EventTypeFilters { get; } =
            new List<EventTypeFilter>()
            {
                EventTypeFilter.InternalEvents
            };

        public List<EventType> EventTypes { get; } =
            new List<EventType>()
            {
                EventType.XmppConfigurationEvent
            };

        #endregion chat sessions

        /// <summary>
        /// Each dependency that is not passed in is looked up from the Splat service locator, which
        /// lets tests supply their own instances.
        /// </summary>
        public ChatService(IEventService eventService = null, IRestUsersService restUsersService = null, 
            IUciGroupService uciGroupService = null,
            string agentName = null)
        {
            AgentName = agentName;

            _logger = NLogConfigurator.GetLogger4CurrentClass(AgentName);

            // A missing event service is resolved from the locator; if that also yields null, the
            // service never registers and never receives configuration events.
            if (eventService == null)
            {
                eventService = Splat.Locator.Current.GetService<IEventService>();
            }
            eventService?.Register(this);

            // _uciGroupService may still be null after this;
            // LoadAllDefaultPersistentMultiUserSessionsAsync checks for that with a
            // null-conditional call.
            _restUsersService = restUsersService ?? Splat.Locator.Current.GetService<IRestUsersService>();
            _uciGroupService = uciGroupService ?? Splat.Locator.Current.GetService<IUciGroupService>();

            // The controllers get this instance so they can call back into it, for example
            // ArchiveSyncController feeding OnReceivedArchivedMessages.
            ChatHistoryController = new ChatHistoryController(this, agentName);
            RosterController = new RosterController(agentName);
            _archiveSyncController = new ArchiveSyncController(this, AgentName);
            _fileTransferController = new FileTransferController(this, AgentName);

            // Queueing starts last, after all controllers exist, because queued login work uses
            // them.
            BeginQueueing();
        }

        /// <summary>
        /// Every queued item is a delegate; this override runs it and awaits the task it returns.
        /// </summary>
        protected override async Task HandleQueuedObjectAsync(Func<Task> queuedObject)
        {
            await queuedObject();
        }

        #region IEventReceiver

        /// <summary>
        /// React to incoming EventBase objects by doing the required processing and firing notifications
        /// of EventType-specific and more general event subscribers.
        /// </summary>
        /// <param name="eventBase">Event object that can be treated according to its EventType</param>
        public Task OnEventReceived(EventBase eventBase)
        {
            // Only configuration events trigger work; the cast result may be null, and LoginAsync
            // treats null settings as "cannot log in".
            if (eventBase.EventType == EventType.XmppConfigurationEvent)
            {
                var xmppConfigurationEvent = eventBase as XmppConfigurationEvent;
                // Login is enqueued rather than awaited, so this handler returns at once with a
                // completed task.
                Enqueue(() => LoginAsync(xmppConfigurationEvent?.Configuration));
            }

            return Task.CompletedTask;
        }

        #endregion

        #region ILogonActor

        /// <summary>
        /// Close all resources when user logs off or the application closes due to user logoff
        /// </summary>
        public void CleanUpData(bool userChanged)
        {
            _logger.Info($"{userChanged}");

            // Logout goes through the same queue as login, so it is handled by the same queue as
            // any pending login.
            Enqueue(LogoutAsync);
        }

        #endregion

        /// <summary>
        /// Controllers are disposed before the base queue; this does not log out or disconnect by
        /// itself.
        /// </summary>
        public override void Dispose()
        {
            ChatHistoryController.Dispose();
            RosterController.Dispose();
            _archiveSyncController.Dispose();
            _fileTransferController.Dispose();
            
            base.Dispose();
        }

        #region Login/Logout

        /// <summary>
        /// Connect to Openfire server
        /// </summary>
        private async Task LoginAsync(ConnectionSettings settings)
        {
            // The whole login runs on a pool thread because the connect and login calls block.
            await Task.Run(async () =>
            {
                _logger.Trace("");

                // Reset first so a stale error flag from a previous connection does not survive a
                // new attempt.
                IsConnectionClosedOnError = false;
                try
                {
                    // Existing settings mean a previous session is still set up, so it is torn
                    // down completely before reconnecting.
                    if (_connectionSettings != null)
                    {
                        await LogoutAsync();
                    }

                    // Null settings end the attempt after the logout above, leaving the service
                    // logged out.
                    if (settings == null)
                    {
                        _logger.Error("No connection settings available, cannot login chat client.");
                        return;
                    }
                    // Kept so connectionClosedOnError can log in again with the same settings.
                    _connectionSettings = settings;

                    // The history database is keyed per login id and host, e.g. "u1@host", so
                    // separate accounts on one machine keep separate histories.
                    ChatHistoryController.UseChatHistory = true;
                    ChatHistoryController.OpenDatabase(_connectionSettings.LoginId + "@" + _connectionSettings.NetworkHost);
                    _logger.Info($"Host: {_connectionSettings.NetworkHost}:{_connectionSettings.UciPort}, loginID: {_connectionSettings.LoginId}");
                
                    // *** Configure own connection to XMPP server (Openfire) *** 
                    var connectionConfiguration = new ConnectionConfiguration(_connectionSettings.NetworkHost, _connectionSettings.UciPort);
                    connectionConfiguration.setSecurityMode(ConnectionConfiguration.SecurityMode.enabled);
                    // The phone server's own certificate is self-signed; chain, name and expiry are checked.
                    connectionConfiguration.setSelfSignedCertificateEnabled(true);
                    connectionConfiguration.setVerifyChainEnabled(true);
                    connectionConfiguration.setVerifyRootCAEnabled(true);
                    connectionConfiguration.setSASLAuthenticationEnabled(false);
                    connectionConfiguration.setNotMatchingDomainCheckEnabled(true);
                    connectionConfiguration.setExpiredCertificatesCheckEnabled(true);

                    // From here on a failure in connect or login jumps to the catch block, which
                    // logs out and clears the partly set-up state.
                    OpenFireConnection = new XMPPConnection(connectionConfiguration);

                    if (OpenFireConnection != null)
                    {
                        // The chat listener is registered before connecting so incoming chats
                        // created right after login reach chatCreated.
                        _chatManager = OpenFireConnection.getChatManager();
                        _chatManager.addChatListener(this);
                        // Bare-JID matching lets messages from any resource of a peer land in the
                        // same chat object.
                        _chatManager.setMatchMode(ChatManager.MatchMode.BARE_JID);
                        _chatStateManager = ChatStateManager.getInstance(OpenFireConnection);

                        _logger.Trace("Connect");

                        // Blocking connect; the login right after it uses the XMPP secret derived
                        // from the stored password.
                        OpenFireConnection.connect();

                        // The resource part contains the OS user name and machine name, so
                        // parallel logins of one account from different machines get distinct full
                        // JIDs.
                        var resource = $"CyterenWindows-v8.0.0.431-{System.Environment.UserName}-{System.Environment.MachineName}";
                        _logger.Trace("Login");
                        OpenFireConnection.login(_connectionSettings.LoginId,
                            PasswordEncryption.GetXmppSecret(_connectionSettings.LoginId, _connectionSettings.Password,
                            _connectionSettings.IsActiveDirectoryLogin), resource);

                        // The domain is taken from the server after login, so JIDs built below use
                        // the server's own service name rather than the configured host.
                        XmppDomain = OpenFireConnection.getServiceName();
                        _logger.Debug("Domain: " + XmppDomain);

                        // Example: login "u1", domain "d" and resource R give OwnJabberId "u1@d"
                        // and full id "u1@d/R".
                        OwnJabberId = _connectionSettings.LoginId + "@" + XmppDomain;
                        _fullJabberId = OwnJabberId + "/" + resource;

                        // The connection listener enables reconnect handling; the packet listener
                        // uses this instance both as listener and as filter (accept).
                        OpenFireConnection.addConnectionListener(this);
                        OpenFireConnection.addPacketListener(this, this);

                        // The roster must be ready before loading sessions, because display names
                        // and group room names come from it.
                        await RosterController.Initialize(OpenFireConnection);

                        // Invitations are accepted only from this point; LogoutAsync removes the
                        // listener inside its own try because registration may not have happened.
                        MultiUserChat.addInvitationListener(OpenFireConnection, this);

                        // These providers let the parser build the custom archive list, archive
                        // chat and ping packet types that accept and processPacket look for by
                        // class name.
                        ProviderManager.getInstance().addIQProvider("list", "urn:xmpp:archive", new ListIqProvider());
                        ProviderManager.getInstance().addIQProvider("chat", "urn:xmpp:archive", new ChatIqProvider());
                        ProviderManager.getInstance().addIQProvider("ping", "urn:xmpp:ping", new PingIqProvider());

                        // The carbon providers are registered before carbon copies are requested,
                        // so copied messages can be read through CarbonExtension.GetFrom.
                        ProviderManager.getInstance().addExtensionProvider("x", "jabber:x:delay", new DelayExtensionProvider());
                        ProviderManager.getInstance().addExtensionProvider("received", "urn:xmpp:carbons:2", new CarbonExtensionProvider());
                        ProviderManager.getInstance().addExtensionProvider("sent", "urn:xmpp:carbons:2", new CarbonExtensionProvider());

                        // Requests copies of messages sent or received by other clients of the
                        // same account; failures are only logged.
                        EnableCarbonCopies();

                        // Sessions are restored from local history first, then the rooms for the
                        // user's groups are joined.
                        await LoadKnownPeer2PeerChatSessionsAsync();
                        await LoadAllDefaultPersistentMultiUserSessionsAsync();

                        // Must be set before SetOwnPresenceAsync, which returns early while
                        // IsLoggedIn is false.
                        IsLoggedIn = true;

                        // Priority 5 is applied through BuildPresencePacket.
                        await SetOwnPresenceAsync(XmppPresenceState.Available);

                        // Synchronization resumes from the last stored timestamp and is tagged
                        // with the current own JID so replies can be matched to this login.
                        _archiveSyncController.StartAutomaticChatHistorySynchronization(ChatHistoryController.GetLastSynchronizationTimestampUtc(),
                            OwnJabberId);

                        _fileTransferController.Initialize();
 
                        _logger.Trace("done");
                    }
                }
                catch (System.Exception ex)
                {
                    // Any failure leaves the service logged out; LogoutAsync is awaited directly
                    // because this code is already running as a queued item.
                    _logger.Error(ex, "Login as chat client failed.");
                    IsLoggedIn = false;

                    await LogoutAsync();
                }
            });
        }

        /// <summary>
        /// Disconnect from server
        /// </summary>
        private async Task LogoutAsync()
        {
            // Logout is safe to repeat: every step below either tolerates a missing connection or
            // is inside a try.
            _logger.Debug("Done");

            try
            {
                // Both flags are cleared first so observers see the logged-out state even if a
                // later step throws.
                IsConnectionClosedOnError = false;
                IsLoggedIn = false;

                // Clearing the name cache keeps names from the old roster from being shown after a
                // login with a different account.
                _cachedDisplayNames.Clear();

                // Archive synchronization and file transfer are stopped even when no connection
                // exists, since LoginAsync may have started them before failing.
                _archiveSyncController.StopAutomaticChatHistorySynchronization();

                _fileTransferController.UnInitialize();

                // The connection-specific teardown runs only when a connection was created; the
                // fields below are cleared in every case.
                if (OpenFireConnection != null)
                {
                    // Room sessions are disposed before the connection goes away.
                    await LeaveMultiUserChats();

                    // Might not be registered if connection problems.
                    try
                    {
                        MultiUserChat.removeInvitationListener(OpenFireConnection, this);
                    }
                    catch (System.Exception)
                    {
                        // ignored
                    }
                    
                    // _chatManager is set right after the connection is created, so it is non-null
                    // whenever OpenFireConnection is.
                    _chatManager.removeChatListener(this);
                    ClearPeer2PeerChatSessions();
                    OpenFireConnection.removeConnectionListener(this);
                    OpenFireConnection.removePacketListener(this);
                    RosterController.UnInitialize();

                    // Disconnecting with an unavailable presence tells other users the account
                    // went offline, instead of the server only noticing a dropped stream.
                    Presence presenceDisconnect = BuildPresencePacket(XmppPresenceState.Unavailable, PresencePriority);
                    OpenFireConnection.disconnect(presenceDisconnect);

                    // The database is closed only inside this block, after all sessions that might
                    // still write history have been disposed.
                    ChatHistoryController.CloseDatabase();
                }
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex);
            }

            // Clearing these fields turns OpenPeer2PeerChatSessionAsync, the room methods and
            // SetOwnPresenceAsync into no-ops until the next login.
            OpenFireConnection = null;
            _connectionSettings = null;
            _chatManager = null;
            _chatStateManager = null;

            _logger.Debug("Done");
        }

        #endregion Login / Logout

        #region Peer2Peer Chat

        /// <summary>
        /// DynamicData change stream; subscribers first get the current items and then every later
        /// Edit batch.
        /// </summary>
        public IObservable<IChangeSet<Peer2PeerChatSession>> ConnectPeer2PeerChatSessions()
        {
            return _peer2PeerChatSessionSourceList.Connect();
        }

        /// <summary>
        /// Load chat sessions from chat history and open them into"chat mode".
        /// "Displayed chat sessions" hopefully is a small number
        /// Additional chat sessions, nevertheless will be loaded in sub-ordinate manner later.
        /// </summary>
        private async Task LoadKnownPeer2PeerChatSessionsAsync()
        {
            _logger.Trace("");

            // Sessions are opened hidden, marked as initializing and without notifying the
            // last-requested subscriber, so login does not switch the visible chat.
            var peerJabberIds = ChatHistoryController.GetPeerJabberIds();
            foreach (var jabberId in peerJabberIds)
            {
                await OpenPeer2PeerChatSessionAsync(jabberId, showChatSession: false,
                    isInitializing: true, informLastRequestedChatSessionSubscriber: false);
            }
        }

        /// <summary>
        /// Joins or creates one persistent room for each roster group that also appears in the
        /// cached group settings.
        /// </summary>
        private async Task LoadAllDefaultPersistentMultiUserSessionsAsync()
        {
            _logger.Trace("");

            // A null group service or no cached settings means no rooms are opened.
            var ownGroups = _uciGroupService?.GetCachedGroupSettings();
            if (ownGroups == null)
            {
                return;
            }

            foreach (var rosterGroupName in RosterController.GetRosterGroupNames())
            {
                // Name matching is exact and case-sensitive against the roster group name.
                if (ownGroups.Exists(groupSetting => groupSetting.Name == rosterGroupName))
                {
                    // Example: roster group "Sales" opens room "sales" with subject "Sales".
                    await OpenPersistentMultiUserChatByNameAsync(rosterGroupName.ToLower(), rosterGroupName);
                }
            }
        }

        /// <summary>
        /// Start a chat session (= conversation) with a peer by peer's JabberId. The jabberId
        /// parameter usually is the bare JabberId of a user, so the call will create or find
        /// a peer-to-peer chat session. Chat sessions with other types of peers are possible as well.
        /// Checks whether a Peer2PeerChatSession instance already exists for the respective peer
        /// and returns it if it does. Creates a new one otherwise.
        /// The "active chat sessions" are the ones which are load from DB 
        /// and should be displayed in the process of initializing
        /// "non active" chat sessions = chat sessions that were not in the list for the last time
        /// </summary>
        /// <param name="jabberId">The JabberId of the user we want to chat with</param>
        /// <param name="showChatSession">if true then an already existing chat session is shown.</param>
        /// <param name="isInitializing">True if method was only called for initializing - hidden chat-session
        /// &lt;&lt;-- always false except when intializing chats -->></param>
        /// <param name="informLastRequestedChatSessionSubscriber">if true then inform "last requested chat session" so the MainWindow changes to the Chatting Window.</param>
        /// <returns></returns>
        public async Task<Peer2PeerChatSession> OpenPeer2PeerChatSessionAsync(string jabberId, bool showChatSession = false,
            bool isInitializing = false, bool informLastRequestedChatSessionSubscriber = true)
        {
            // Returns null while logged out; otherwise an existing session is reused or a new one
            // is created.
            _logger.Trace(jabberId);

            if (_chatManager == null)
            {
                return null;
            }

            // Lookups normalize the given id the same way new sessions store theirs, so a full JID
            // finds the session stored under its bare JID.
            var peer2PeerChatSession = FindPeer2PeerChatSession(jabberId);
            // Showing only applies to a session that already exists; a session created below is
            // not shown here.
            if (showChatSession)
            {
                peer2PeerChatSession?.ShowChatSession();
            }

            // A null here means no session exists for the peer yet, so one is created along with
            // its chat object.
            if (peer2PeerChatSession == null)
            {
                peer2PeerChatSession = await CreatePeer2PeerChatSessionAsync(jabberId, isInitializing);
            }

            // Publishing the peer id asks the UI to switch to this session; callers that only load
            // sessions in the background pass false.
            if (informLastRequestedChatSessionSubscriber)
            {
                _lastRequestedChatSessionChanged.OnNext(peer2PeerChatSession.PeerJabberId);
            }

            return peer2PeerChatSession;
        }

        /// <summary>
        /// Implement ChatManagerListener interface
        /// </summary>
        /// <param name="newChat"></param>
        /// <param name="wasCreatedLocally"></param>
        public void chatCreated(org.jivesoftware.smack.Chat newChat, bool wasCreatedLocally)
        {
            // Locally created chats were already wrapped by CreatePeer2PeerChatSessionAsync, so
            // only chats started by the remote side are handled.
            if (wasCreatedLocally)
            {
                // This is a chat session we created, no action required
                return;
            }

            // Chats with our own JID and chats whose participant contains the room service name
            // are filtered out, leaving only real peers.
            var peerJabberId = newChat.getParticipant();
            if (peerJabberId == OwnJabberId)
            {
                // Ignore chats whose participant is our own JabberId
                return;
            }

            if (peerJabberId.Contains(ChatRoomServiceName))
            {
                // is chat to groups service and not to a peer, ignoring!
                return;
            }
            
            _logger.Debug("Chat created for: " + peerJabberId);

            // An existing session (e.g. restored from history) is attached to the new chat object;
            // otherwise a hidden session is added for the unknown peer.
            var peer2PeerChatSession = FindPeer2PeerChatSession(peerJabberId);
            if (peer2PeerChatSession != null)
            {
                peer2PeerChatSession.AssignToChat(newChat);
            }
            else
            {
                // In this case we did not know before that we should chat with this peer.
                AddPeer2PeerChatSessionToSourceList(peerJabberId, newChat, createHidden: true, isInitializing: false);
            }
        }

        /// <summary>
        /// Search a chat session handler for a Peer, identified by their Jabber ID.
        /// </summary>
        /// <param name="jabberId">Jabber ID of the peer to find a chat session for</param>
        /// <returns>The Peer2PeerChatSession instance or null if no suitable instance was found</returns>
        private Peer2PeerChatSession FindPeer2PeerChatSession(string jabberId)
        {
            _logger.Trace(jabberId);

            // Linear search over the current items; returns the first session whose stored id
            // matches the normalized id, or null.
            return _peer2PeerChatSessionSourceList.Items.FirstOrDefault(
                        cs => cs.PeerJabberId == jabberId.RemoveResourceFromJabberId());
        }

        /// <summary>
        /// Creating the chat object is moved to a pool thread; with a null chat manager the session
        /// is still created, but with a null chat.
        /// </summary>
        private async Task<Peer2PeerChatSession> CreatePeer2PeerChatSessionAsync(string jabberId, bool isInitializing)
        {
            Peer2PeerChatSession chatSession = null;
            await Task.Run(() =>
            {
                chatSession = AddPeer2PeerChatSessionToSourceList(jabberId, _chatManager?.createChat(jabberId, null), false, isInitializing);
            });

            return chatSession;
        }

        /// <summary>
        /// create a new chatsession and add it to source list, either peer is not known or we don't have a chatsession
        /// </summary>
        /// <param name="jabberId"></param>
        /// <param name="createHidden">true - only create it as inactive (create chathistory and load chatarchive)</param>
        /// <param name="chat"></param>
        /// <param name="isInitializing">True if method was only called for initializing - hidden chat-session</param>
        /// <returns></returns>
        private Peer2PeerChatSession AddPeer2PeerChatSessionToSourceList(string jabberId, org.jivesoftware.smack.Chat chat, bool createHidden, bool isInitializing)
        {
            _logger.Trace(jabberId);

            // The source list always holds bare peer ids; chatCreated and
            // CreatePeer2PeerChatSessionAsync may pass full JIDs.
            var peerJabberId = jabberId.RemoveResourceFromJabberId();

            // The name is read through the cache, so an empty result is asked of the roster again
            // next time.
            var displayName = GetDisplayNameForJabberIdFromRoster(peerJabberId);

            // Only if this is not a new chatSession the last messages are returned
            var chatSession = ChatHistoryController.TryGetChatSession(peerJabberId, createHidden, isInitializing);

            // The history session and the chat object are both handed to the new session, which
            // uses them for sending and persistence.
            var peer2PeerChatSession = new Peer2PeerChatSession(this, OwnJabberId, peerJabberId, displayName, 
                chatSession, chat);
            // The add runs in a single Edit, so subscribers get one change set per created
            // session.
            _peer2PeerChatSessionSourceList.Edit(innerList =>
            {
                innerList.Add(peer2PeerChatSession);
            });
            return peer2PeerChatSession;
        }

        /// <summary>
        /// Disposes every session and empties the list inside one Edit, so subscribers see one
        /// batch and no disposed session stays visible.
        /// </summary>
        private void ClearPeer2PeerChatSessions()
        {
            _logger.Trace("");

            _peer2PeerChatSessionSourceList.Edit(innerList =>
            {
                foreach (var item in innerList)
                {
                    item.Dispose();
                }
                innerList.Clear();
            });
        }
        #endregion Peer2Peer-Chat

        #region MultiUserChat

        /// <summary>
        /// Change stream of room sessions; adds and removes from invitations, opening, destroying
        /// and logout arrive here.
        /// </summary>
        public IObservable<IChangeSet<MultiUserChatSession>> ConnectMultiUserChatSessions()
        {
            return _multiUserChatSessionSourceList.Connect();
        }

        /// <summary>
        /// Creates a new room with a random GUID name and publishes it as the last requested
        /// session; returns null when logged out or when creation fails.
        /// </summary>
        public async Task<MultiUserChatSession> OpenTemporaryMultiUserChat(string subject)
        {
            _logger.Info("");
            if (_chatManager == null)
            {
                return null;
            }

            if (OpenFireConnection != null)
            {
                try
                {
                    // An empty name makes CreateAndConfigureMultiUserChat generate a GUID room
                    // name and configure the room as temporary with at most 50 users.
                    var multiUserChat = await CreateAndConfigureMultiUserChat(string.Empty, false, subject);
                    
                    // The session is keyed by the actual room JID returned by the server-side chat
                    // object.
                    var chatSession = new MultiUserChatSession(this, OwnJabberId, multiUserChat.getRoom(), 
                        string.Empty, multiUserChat, true, false, subject);

                    _multiUserChatSessionSourceList.Edit(innerList =>
                    {
                        innerList.Add(chatSession);
                    });

                    // Publishing the room JID asks the UI to switch to the new room at once.
                    _lastRequestedChatSessionChanged.OnNext(chatSession.PeerJabberId);
                    return chatSession;
                }
                catch (System.Exception e)
                {
                    _logger.Error(e, "Could not create multi user chat.");
                }
            }
            return null;
        }

        /// <summary>
        /// Find an existing or create/join a persistent chat session with Multi User Chat room.
        /// </summary>
        /// <param name="chatRoomName">Chat room name or ID</param>
        /// <param name="subject"></param>
        public async Task<MultiUserChatSession> OpenPersistentMultiUserChatByNameAsync(string chatRoomName, string subject)
        {
            // The room name is turned into a JID under the chat room service before the shared
            // open logic runs.
            _logger.Trace(chatRoomName);
            if (_chatManager == null)
            {
                return null;
            }

            // Returns null while logged out.
            return await OpenPersistentMultiUserChatAsync(GetChatRoomJidFromName(chatRoomName), chatRoomName, subject);
        }

        private string GetChatRoomJidFromName(string chatRoomName)
        {
            return chatRoomName.RemoveInvalidCharactersFromChatRoomName() + "@" + ChatRoomServiceName;
        }

        /// <summary>
        /// Depends on XmppDomain, so it is only meaningful after login has set the domain.
        /// </summary>
        private string ChatRoomServiceName => $@"{ChatRoomServiceShortName}.{XmppDomain}";

        /// <summary>
        /// Find an existing or create/join a persistent chat session with Multi User Chat room.
        /// </summary>
        /// <param name="chatRoomJabberId">Chat room ID as Jabber ID</param>
        /// <param name="subject"></param>
        private async Task<MultiUserChatSession> OpenPersistentMultiUserChatByJidAsync(string chatRoomJabberId, string subject)
        {
            _logger.Trace(chatRoomJabberId);

            // The room name is taken from the JID's user part via GetUserIdFromJabberId.
            return await OpenPersistentMultiUserChatAsync(chatRoomJabberId, chatRoomJabberId.GetUserIdFromJabberId(), subject);
        }

        /// <summary>
        /// Shared open logic: reuse an existing session, else join the room on the server, else
        /// create it as persistent; returns null when disconnected or on failure.
        /// </summary>
        private async Task<MultiUserChatSession> OpenPersistentMultiUserChatAsync(string chatRoomJabberId, string chatRoomName, string subject)
        {
            if (OpenFireConnection != null)
            {
                try
                {
                    _logger.Trace("JabberId: " + chatRoomJabberId);

                    // Matching is by room JID, so opening the same room twice returns the one
                    // session already in the list.
                    var chatSession = _multiUserChatSessionSourceList.Items
                        .FirstOrDefault(cs => cs.PeerJabberId == chatRoomJabberId);

                    if (chatSession != null)
                    {
                        return chatSession;
                    }

                    // The cleaned name is used for the server lookup and for creation, so both
                    // refer to the same room.
                    string cleanChatRoomName = chatRoomName.RemoveInvalidCharactersFromChatRoomName();

                    // JoinPersistentMultiUserChat returns null when the server has no such room,
                    // which leads to creation below.
                    var multiUserChat = await JoinPersistentMultiUserChat(cleanChatRoomName);
                    if (multiUserChat == null)
                    {
                        multiUserChat = await CreateAndConfigureMultiUserChat(cleanChatRoomName, true, subject);
                    }
                    // Null means neither join nor creation produced a room; creation errors
                    // themselves land in the catch below.
                    if (null == multiUserChat)
                    {
                        return null;
                    }

                    // The new session is keyed by the room JID from the chat object, matching the
                    // lookup at the top of this method.
                    var newChatSession = new MultiUserChatSession(this, OwnJabberId, multiUserChat.getRoom(),
                        string.Empty, multiUserChat, true, true, subject); 
                    _multiUserChatSessionSourceList.Edit(innerList =>
                    {
                        innerList.Add(newChatSession);
                    });

                    return newChatSession;
                }
                catch (System.Exception e)
                {
                    _logger.Error(e, "Could not create multi user chat.");
                }
            }
            return null;
        }

        /// <summary>
        /// Removes the local session (matched by Name) and then destroys the room on the server;
        /// returns true only when the server room was found and destroyed.
        /// </summary>
        public async Task<bool> DestroyPersistentMultiUserChat(string chatRoomName)
        {
            _logger.Info(chatRoomName);
            if (OpenFireConnection != null)
            {
                try
                {
                    // remove room that was just edited from list of current chat rooms
                    var existingChatSession = _multiUserChatSessionSourceList.Items.FirstOrDefault(cs => cs.Name == chatRoomName);
                    // The local session is disposed and removed in one Edit before the server
                    // call, so the UI stops showing the room even if destroying fails.
                    if (existingChatSession != null)
                    {
                        _logger.Trace("Leave chat room before destroying it");
                        _multiUserChatSessionSourceList.Edit(innerList =>
                        {
                            existingChatSession.Dispose();
                            innerList.Remove(existingChatSession);
                        });
                    }

                    // The server lookup matches the given name against both room name and room
                    // JID.
                    var multiUserChat = await LookupMultiUserChat(chatRoomName);
                    if (multiUserChat != null)
                    {
                        _logger.Info("Destroy room " + multiUserChat.getRoom());

                        // Enter to be able to destroy
                        var discussionHistory = new DiscussionHistory();
                        // History is requested only from tomorrow onwards and with zero stanzas,
                        // so joining just to destroy replays no old messages.
                        var since = CYTEREN.Domain.Utils.TimeUtils.ConvertUciTimestampWithAdjustment(DateTime.Now.Date.AddDays(1));
                        discussionHistory.setSince(since);
                        discussionHistory.setMaxStanzas(0);
                        // Joining as an occupant comes before destroy; the join waits up to 20 000
                        // ms.
                        multiUserChat.join(MultiUserChatNickName, string.Empty, discussionHistory, 20*1000L);

                        // The localized message and our own JID are sent to occupants as the
                        // reason and alternate address of the destroyed room.
                        multiUserChat.destroy(LocalizationResource.ChatRoomDestroyedMessage, OwnJabberId);

                        return true;
                    }
                }
                catch (System.Exception e)
                {
                    _logger.Error(e, "Could not destroy multi user chat.");
                }
            }
            return false;
        }

        /// <summary>
        /// Try to obtain a user name for a jabberId from the internal roster.
        /// If no name is available or the user is unknown, return empty string.
        /// </summary>
        /// <param name="jabberId"></param>
        /// <returns></returns>
        public string GetDisplayName(string jabberId)
        {
            // The id is normalized first so full and bare JIDs hit the same cache entry.
            var peerJabberId = jabberId.RemoveResourceFromJabberId();

            return GetDisplayNameForJabberIdFromRoster(peerJabberId);
        }

        public FileTransferDetails SendFile(Peer2PeerChatSession chatSession, string localFileFullPath)
        {
            // Tracks whether the file looks like an image before handing the transfer to the file
            // transfer controller.
            TrackingUtils.TrackEvent(TrackedEvent.ChatAttachmentSent, "FileType", localFileFullPath.IsImageFilename());

            return _fileTransferController.SendFile(chatSession, localFileFullPath);
        }

        public FileTransferDetails ReceiveFile(Peer2PeerChatSession chatSession, FileTransferDetails fileTransferDetails,
            string destinationFolder)
        {
            return _fileTransferController.ReceiveFile(chatSession, fileTransferDetails, destinationFolder);
        }

        public void RejectFile(Peer2PeerChatSession chatSession, FileTransferDetails fileTransferDetails)
        {
            _fileTransferController.RejectFile(chatSession, fileTransferDetails);
        }

        /// <summary>
        /// Participants are taken straight from the roster, not from open sessions.
        /// </summary>
        public List<ChatParticipant> GetAllAvailableChatParticipants()
        {
            return RosterController.GetRosterEntries();
        }

        #endregion Multi User Chat

        /// <summary>
        /// Results are appended by LoadMoreSearchResults and removed by ClearSearchResults.
        /// </summary>
        public IObservable<IChangeSet<ChatMessageCollection>> ConnectSearchResults()
        {
            return _searchResults.Connect();
        }

        /// <summary>
        /// Search through all peer-to-peer chats for the given string.
        /// After a new search, LoadMoreSearchResults has to be called
        /// to get the first collection of messages.
        /// </summary>
        public void SearchMessages(BaseChatSession chatSession, string searchString, int count = 25)
        {
            // Clearing resets the offset to 0, so a new search always starts at the first match.
            ClearSearchResults();

            _lastSearchedString = searchString;
            // A null session gives an empty peer id, which is passed to the history search as the
            // peer to search.
            _lastSearchedJabberId = chatSession?.PeerJabberId ?? string.Empty;

            LoadMoreSearchResults(count);
        }

        /// <summary>
        /// Load more results for the last started search. eg. the
        /// "Load more" button was clicked.
        /// </summary>
        public void LoadMoreSearchResults(int count)
        {
            // Example: count 25 with 25 matches moves the offset from 0 to 25, so the next call
            // continues with the 26th message.
            var messageCollections = SearchMessageCollections(_lastSearchedJabberId, _lastSearchedString, 
                _nextSearchOffset, count, out var foundMessagesCount);
            // The offset advances by messages found, not by collections, because several messages
            // can fall into one collection.
            _nextSearchOffset += foundMessagesCount;

            // New collections are appended; collections from an earlier page for the same peer and
            // day are not merged.
            _searchResults.Edit(innerList =>
            {
                innerList.AddRange(messageCollections);
            });
        }

        public void ClearSearchResults()
        {
            // Only the offset is reset; the last search string and peer stay, so
            // LoadMoreSearchResults after a clear searches the same term again from the start.
            _nextSearchOffset = 0;

            _searchResults.Edit(innerList =>
            {
                innerList.Clear();
            });
        }

        /// <summary>
        /// Fetches one page of matching messages and groups them into collections by peer and
        /// calendar day of the timestamp.
        /// </summary>
        private List<ChatMessageCollection> SearchMessageCollections(string peerJabberId, string searchString, 
            int offset, int count, out int foundMessagesCount)
        {
            var chatMessages = ChatHistoryController.GetMessages(peerJabberId, searchString, offset, count);
            // The count reported back is the raw message count used for paging, independent of the
            // number of groups.
            foundMessagesCount = chatMessages.Count;
            // Example: two messages from peer A on one day and one from peer B give two
            // collections, while foundMessagesCount is 3.
            return chatMessages.GroupBy(x => new { x.PeerJabberId, x.Timestamp.Date }, 
                (key, value) =>
                {
                    var chatMessageCollection = new ChatMessageCollection(key.PeerJabberId, key.Date);
                    // Messages in each collection are added newest first.
                    value.OrderByDescending(x => x.Timestamp).ToList().ForEach(chatMessageCollection.AddChatMessage);
                    // A collection without title gets our own display name when the peer id is
                    // empty, otherwise the peer's roster name.
                    if (string.IsNullOrEmpty(chatMessageCollection.Title))
                    {
                        chatMessageCollection.Title = string.IsNullOrEmpty(chatMessageCollection.PeerJabberId)
                            ? DisplayName
                            : GetDisplayNameForJabberIdFromRoster(chatMessageCollection.PeerJabberId);
                    }

                    return chatMessageCollection;
                }).ToList();
        }

        /// <summary>
        /// Returns the joined or newly created and configured room; unlike the join and lookup
        /// helpers, errors are rethrown to the caller after logging.
        /// </summary>
        private async Task<MultiUserChat> CreateAndConfigureMultiUserChat(string chatRoomName, bool makeRoomPersistent, string subject)
        {
            MultiUserChat multiUserChat = null;
            await Task.Run(async () =>
            {
                // ReSharper disable once CatchAllClause
                try
                {
                    _logger.Info($"Create new multi user chat. Name: {chatRoomName}, persistent: {makeRoomPersistent}");

                    var roomName = chatRoomName;
                    // Empty names get a GUID, which GetPersistentMultiUserChatRooms later uses to
                    // skip non-persistent temporary rooms.
                    if (string.IsNullOrEmpty(roomName))
                    {
                        roomName = Guid.NewGuid().ToString();
                    }

                    var chatRoomJabberId = GetChatRoomJidFromName(roomName);

                    _logger.Info("JabberId: " + chatRoomJabberId);

                    // A persistent room that already exists on the server is joined instead of
                    // created; join failures are only traced and creation is attempted.
                    if (makeRoomPersistent)
                    {
                        try
                        {
                            // The original name is passed, not the GUID-filled roomName; for
                            // persistent rooms the callers pass a non-empty cleaned name.
                            multiUserChat = await JoinPersistentMultiUserChat(chatRoomName);
                            if (multiUserChat != null)
                            {
                                return;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            _logger.Trace(ex);
                        }
                    }
                    
                    _logger.Debug("Create chat room with own nick name " + MultiUserChatNickName);

                    // Creation uses the full room JID; create also joins the room with our
                    // nickname.
                    multiUserChat = new MultiUserChat(OpenFireConnection, chatRoomJabberId);

                    multiUserChat.create(MultiUserChatNickName);
                    
                    // Submit form carrying the room configuration; it is sent once after all
                    // fields are added.
                    var configurationForm = new Form(Form.TYPE_SUBMIT);

                    // The subject is set on the room and also stored as its description, and
                    // occupants are allowed to change it.
                    if (!string.IsNullOrEmpty(subject))
                    {
                        multiUserChat.changeSubject(subject);
                        AddConfigurationFormParameter(configurationForm, "muc#roomconfig_roomdesc", FormField.TYPE_TEXT_SINGLE, subject);
                        AddConfigurationFormParameter(configurationForm, "muc#roomconfig_changesubject", FormField.TYPE_BOOLEAN, "1");
                    }
                    // Example: a persistent room gets persistentroom "1", maxusers "3000" and
                    // publicroom "1"; a temporary room gets "0", "50" and "0". Invites are allowed
                    // in both cases.
                    AddConfigurationFormParameter(configurationForm, "muc#roomconfig_persistentroom", FormField.TYPE_BOOLEAN, makeRoomPersistent ? "1" : "0");
                    AddConfigurationFormParameter(configurationForm, "muc#roomconfig_allowinvites", FormField.TYPE_BOOLEAN, "1");
                    AddConfigurationFormParameter(configurationForm, "muc#roomconfig_maxusers", FormField.TYPE_LIST_SINGLE, makeRoomPersistent ? "3000" : "50");
                    AddConfigurationFormParameter(configurationForm, "muc#roomconfig_publicroom", FormField.TYPE_BOOLEAN, makeRoomPersistent ? "1" : "0");
                    multiUserChat.sendConfigurationForm(configurationForm);
                }
                catch (System.Exception exception)
                {
                    // Rethrown so callers can tell a failed creation apart from a null result.
                    _logger.Error(exception, "Creating multiUserChat failed");
                    throw;
                }
            });
            return multiUserChat;
        }

        /// <summary>
        /// Joins an existing room found on the server; returns null when it does not exist or
        /// joining fails, since errors are logged, not rethrown.
        /// </summary>
        private async Task<MultiUserChat> JoinPersistentMultiUserChat(string chatRoomName)
        {
            MultiUserChat result = null;
            await Task.Run(async () =>
            {
                // ReSharper disable once CatchAllClause
                try
                {
                    _logger.Info("Join multi user chat. Name: " + chatRoomName);

                    // The GUID-filled JID is only logged; the lookup below uses the name as given.
                    var roomName = chatRoomName;
                    if (string.IsNullOrEmpty(roomName))
                    {
                        roomName = Guid.NewGuid().ToString();
                    }

                    var chatRoomJabberId = GetChatRoomJidFromName(roomName);

                    _logger.Info("JabberId: " + chatRoomJabberId);

                    // Lookup matches the name against both the room name and the room JID.
                    var multiUserChat = await LookupMultiUserChat(chatRoomName);
                    if (multiUserChat != null)
                    {
                        var discussionHistory = new DiscussionHistory();
                        // History is requested starting 27 days before today's midnight.
                        var since = CYTEREN.Domain.Utils.TimeUtils.ConvertUciTimestampWithAdjustment(DateTime.Now.Date.AddDays(-27));
                        discussionHistory.setSince(since);
                        // At most 100 history stanzas are replayed on join, even if more fall
                        // within the date window.
                        discussionHistory.setMaxStanzas(100);

                        // Join waits up to 20 000 ms for the server.
                        multiUserChat.join(MultiUserChatNickName, string.Empty, discussionHistory, 20 * 1000L);
                        result = multiUserChat;
                    }
                    else
                    {
                        _logger.Debug("Multi user chat does not yet exist. Name: " + chatRoomName);
                    }
                }
                catch (System.Exception exception)
                {
                    // Failures yield a null result, so OpenPersistentMultiUserChatAsync goes on to
                    // try creating the room.
                    _logger.Error(exception, "Creating multiUserChat failed");
                }
            });
            return result;
        }

        /// <summary>
        /// Scans the rooms hosted by the chat room service and wraps the first one whose name or
        /// JID equals the search string; returns null otherwise or on error.
        /// </summary>
        private async Task<MultiUserChat> LookupMultiUserChat(string searchString)
        {
            MultiUserChat multiUserChat = null;

            await Task.Run(() =>
            {
                // ReSharper disable once CatchAllClause
                try
                {
                    _logger.Info("Lookup multi user chat " + searchString);

                    // Queries the server on each call; nothing is cached between lookups.
                    var hostedRooms = MultiUserChat.getHostedRooms(OpenFireConnection, ChatRoomServiceName);
                    // A null list from the server means no rooms, so null is returned.
                    var rooms = hostedRooms?.iterator();
                    if (rooms == null)
                    {
                        return;
                    }

                    while (rooms.hasNext())
                    {
                        var room = rooms.next() as HostedRoom;
                        if (room != null)
                        {
                            // Exact string comparison, so names differing only in case do not
                            // match.
                            if (room.getName() == searchString || room.getJid() == searchString)
                            {
                                _logger.Info("Found room " + searchString);
                                multiUserChat = new MultiUserChat(OpenFireConnection, room.getJid());
                                return;
                            }
                        }
                    }
                }
                catch (System.Exception exception)
                {
                    _logger.Error(exception, "Looking up multiUserChat failed");
                }
            });

            return multiUserChat;
        }

        /// <summary>
        /// Builds the list of rooms that can be offered: persistent server rooms plus one entry per
        /// roster group not already covered by a server room.
        /// </summary>
        internal async Task<List<ChatRoomInfo>> GetPersistentMultiUserChatRooms()
        {
            var chatRoomInfos = new List<ChatRoomInfo>();

            await Task.Run(() =>
            {
                // ReSharper disable once CatchAllClause
                try
                {
                    _logger.Trace("");

                    // If this query fails, the outer catch returns whatever was collected so far,
                    // here an empty list.
                    var hostedRooms = MultiUserChat.getHostedRooms(OpenFireConnection, ChatRoomServiceName);
                    var roomEnumerator = hostedRooms?.iterator();
                    if (roomEnumerator == null)
                    {
                        return;
                    }

                    // Tracks room names already added so a roster group with the same room name is
                    // not listed twice.
                    var rosterNames = new HashSet<string>();

                    while (roomEnumerator.hasNext())
                    {
                        // Each room is handled in its own try, so one failing room info query does
                        // not stop the scan.
                        try
                        {
                            var room = roomEnumerator.next() as HostedRoom;
                            if (room == null)
                            {
                                continue;
                            }

                            // One extra server query per room to learn whether it is persistent.
                            var roomInfo = MultiUserChat.getRoomInfo(OpenFireConnection, room.getJid());
                            if (roomInfo == null)
                            {
                                continue;
                            }
                            
                            // Non-persistent rooms with a GUID user part are skipped;
                            // non-persistent rooms with other names are still listed.
                            if (!roomInfo.isPersistent() && Guid.TryParse(room.getJid().GetUserIdFromJabberId(), out _))
                            {
                                continue;
                            }

                            _logger.Info("Found room " + room.getName());
                            // Server rooms carry an empty third argument, while roster-derived
                            // entries below carry the roster group name there.
                            var chatRoomInfo = new ChatRoomInfo(roomInfo.getRoom(), room.getName(), string.Empty);
                            chatRoomInfos.Add(chatRoomInfo);

                            // Mark as already existing
                            rosterNames.Add(chatRoomInfo.Name);
                        }
                        // ReSharper disable once EmptyGeneralCatchClause
                        catch (System.Exception ex)
                        {
                            _logger.Error(ex);
                        }
                    }

                    // Add additional chat rooms which can only be queried from roster yet
                    foreach (var rosterName in RosterController.GetRosterGroupNames())
                    {
                        // Roster group names are mapped to room names with
                        // GetChatRoomNameFromPbxRosterGroupName before checking for duplicates.
                        var chatRoomName = rosterName.GetChatRoomNameFromPbxRosterGroupName();
                        // Example: if the server already listed room "sales" and the roster group
                        // maps to "sales", no second entry is added.
                        if (!rosterNames.Contains(chatRoomName))
                        {
                            var roomInfo = new ChatRoomInfo(GetChatRoomJidFromName(chatRoomName), chatRoomName, rosterName);
                            chatRoomInfos.Add(roomInfo);
                            rosterNames.Add(chatRoomName);
                        }
                    }
                }
                catch (System.Exception exception)
                {
                    _logger.Error(exception, "Enumerating chat rooms failed");
                }
            });

            return chatRoomInfos;
        }

        /// <summary>
        /// Adds one typed field holding a single value to the form.
        /// </summary>
        private static void AddConfigurationFormParameter(Form configurationForm, string variableName, string variableType,
            string variableValue)
        {
            var field = new FormField(variableName);
            field.setType(variableType);
            field.addValue(variableValue);
            configurationForm.addField(field);
        }
        
        /// <summary>
        /// Disposes every room session and empties the list in a single Edit on a pool thread, so
        /// subscribers see one removal batch.
        /// </summary>
        private async Task LeaveMultiUserChats()
        {
            await Task.Run(() =>
            {
                _multiUserChatSessionSourceList.Edit(innerList =>
                {
                    foreach (var multiUserChat in innerList)
                    {
                        multiUserChat.Dispose();
                    }
                    innerList.Clear();
                });
            });
        }

        /// <summary>
        /// Implement InvitationListener interface
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="room"></param>
        /// <param name="inviter"></param>
        /// <param name="reason"></param>
        /// <param name="password"></param>
        /// <param name="message"></param>
        public void invitationReceived(Connection connection, string room, string inviter, string reason, string password,
            Message message)
        {
            // Invitations arriving after logout are ignored.
            if (OpenFireConnection == null)
            {
                return;
            }

            // The invitation message is logged at trace level with its body stripped.
            LogPacket(false, message, nameof(invitationReceived));

            try
            {
                // A repeated invitation for a room already in the list is ignored, keeping a
                // single session per room JID.
                var existingChatSession = _multiUserChatSessionSourceList.Items.FirstOrDefault(cs => cs.PeerJabberId == room);
                if (existingChatSession != null)
                {
                    _logger.Trace("Received invitation for chat room where we already participate: " + room);
                    return;
                }

                // The session is added before joining so the room shows up at once; the join
                // happens later on the queue.
                var multiUserChat = new MultiUserChat(OpenFireConnection, room);

                // The room subject is read from the new chat object and passed to the session.
                var chatSession = new MultiUserChatSession(this, OwnJabberId, room, string.Empty, multiUserChat, false, false, multiUserChat.getSubject());

                _multiUserChatSessionSourceList.Edit(innerList =>
                {
                    innerList.Add(chatSession);
                });
                
                // Join chat, but we get no feedback when the user accepted the invitation
                Enqueue(() => Task.Run(() =>
                {
                    // ReSharper disable once CatchAllClause
                    try
                    {
                        // Joining is queued and blocking; no history options are passed here.
                        multiUserChat.join(MultiUserChatNickName, password);
                    }
                    catch (System.Exception ex)
                    {
                        // A failed join removes and disposes the session added above, so the list
                        // does not keep a room we are not in.
                        _logger.Error(ex, "Joining multi user chat failed: " + room);
                        _multiUserChatSessionSourceList.Edit(innerList =>
                        {
                            innerList.Remove(chatSession);
                        });
                        chatSession.Dispose();
                    }
                }));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// New archived chat messages had been received from server. 
        /// </summary>
        internal void OnReceivedArchivedMessages(List<IqChatMessageElement> chatMessageElements, string start, string jabberId, DateTime lastSync, string ownJabberId)
        {
            // Stops archive replies from an earlier login before they are queued; this is checked
            // again when the queued work runs.
            if (ownJabberId != OwnJabberId)
            {
                _logger.Trace("Ignore, received archive chat messages had been requested by previous login");
                return;
            }

            // Processing is queued so it does not run on the caller's thread.
            Enqueue(() => OnReceivedArchivedMessagesAsync(chatMessageElements, start, jabberId, lastSync, ownJabberId));
        }

        private async Task OnReceivedArchivedMessagesAsync(List<IqChatMessageElement> chatMessageElements, string start, string jabberId, DateTime lastSync, string ownJabberId)
        {
            await Task.Run(async () =>
            {
                _logger.Trace("Start: " + start + ", with: " + jabberId);

                // Checked again because a logout and a login with another account may run between
                // enqueueing and execution.
                if (ownJabberId != OwnJabberId)
                {
                    _logger.Trace("Ignore, received archive chat messages had been requested by previous login");
                    return;
                }
                // Archive results for group rooms are dropped; only peer-to-peer history is stored
                // here.
                if (jabberId.Contains("@chatrooms."))
                {
                    _logger.Warn("Ignore, received archive chat messages grom multi-user chat");
                    return;
                }

                var provider = System.Globalization.CultureInfo.InvariantCulture;
                // The start time is parsed with the invariant culture and adjusted to UTC;
                // unparsable or non-UTC values drop the whole batch.
                if (!DateTime.TryParse(start, provider, System.Globalization.DateTimeStyles.AdjustToUniversal, 
                    out var startUtc))
                {
                    _logger.Warn("Could not parse timestamp: " + start);
                    return;
                }
                if (startUtc.Kind != DateTimeKind.Utc)
                {
                    _logger.Warn("Not UTC");
                    return;
                }

                // Message times are computed in local time because the sessions store local
                // timestamps.
                var startLocal = startUtc.ToLocalTime();

                // The session is created if needed but not announced, so the UI does not switch
                // chats during synchronization.
                var chatSession = await OpenPeer2PeerChatSessionAsync(jabberId, informLastRequestedChatSessionSubscriber: false);
                if (chatSession == null)
                {
                    return;
                }
                
                foreach (var chatMessage in chatMessageElements)
                {
                    // Each message carries an offset in seconds from the collection start; e.g. an
                    // offset of 90 is 90 seconds after startLocal.
                    var timeStamp = startLocal.AddSeconds(chatMessage.Seconds);
                    // Outbound archive entries become sent messages; all others are received from
                    // the peer with the peer's roster name.
                    if (chatMessage.Outbound)
                    {
                        chatSession.AddSentChatMessage(chatMessage.MessageId, chatMessage.Body, timeStamp);
                    }
                    else
                    {
                        chatSession.AddReceivedChatMessage(jabberId, chatMessage.MessageId, chatMessage.Body, timeStamp, 
                            GetDisplayNameForJabberIdFromRoster(jabberId));
                    }
                }

                // The sync timestamp is stored only after the whole batch was handed to the
                // session.
                ChatHistoryController.UpdateLastSynchronizationTimestampUtc(lastSync);
            });
        }
        #region Own Presence

        internal void SetChatState(ChatState newChatState, org.jivesoftware.smack.Chat chat)
        {
            // ReSharper disable once EmptyGeneralCatchClause
            try
            {
                // Null-conditional call: after logout the state manager is null and nothing is
                // sent.
                _chatStateManager?.setCurrentState(newChatState, chat);
            }
            catch (System.Exception)
            {
                // happens sometimes when closing the application
            }
        }

        /// <summary>
        /// Send own XMPP presenceState (online, away, etc.) to server
        /// </summary>
        public async Task SetOwnPresenceAsync(XmppPresenceState presenceState)
        {
            // The packet is sent on a pool thread; sending errors are swallowed.
            await Task.Run(() =>
            {
                // No presence is sent while disconnected or before login has set IsLoggedIn.
                if (OpenFireConnection == null)
                {
                    return;
                }
                if (!IsLoggedIn)
                {
                    return;
                }

                _logger.Debug($"Set own presence state: {presenceState}");

                // Always built with PresencePriority, so the state conversion branch of
                // BuildPresencePacket is used.
                Presence presenceAvailable = BuildPresencePacket(presenceState, PresencePriority);

                LogPacket(true, presenceAvailable, "SetOwnPresence");

                // ReSharper disable once EmptyGeneralCatchClause
                try
                {
                    OpenFireConnection.sendPacket(presenceAvailable);
                }
                catch (System.Exception)
                {
                }
            });
        }

        /// <summary>
        /// Maps a presence state and priority to a presence packet; the initial unavailable/away
        /// values are overwritten in both branches.
        /// </summary>
        private static Presence BuildPresencePacket(XmppPresenceState presenceState, int priority)
        {
            var type = Presence.Type.unavailable;
            var mode = Presence.Mode.away;
            // Example: priority 5 lets ConvertPresence set type and mode from the state; priority
            // -1 ignores the state and gives available with mode xa.
            if (priority >= 0)
            {
                UciUtils.ConvertPresence(presenceState, out type, out mode);
            }
            else
            {
                type = Presence.Type.available;
                mode = Presence.Mode.xa;
            }
            // Mode and priority are set on the packet after it is created with the chosen type.
            Presence presenceAvailable = new Presence(type);
            presenceAvailable.setMode(mode);
            presenceAvailable.setPriority(priority);
            return presenceAvailable;
        }

        #endregion

        #region PacketListener
        /// <summary>
        /// Log incoming and outgoing XMPP packages
        /// </summary>
        /// <param name="outbound"></param>
        /// <param name="packet"></param>
        /// <param name="location"></param>
        internal void LogPacket(bool outbound, Packet packet, [System.Runtime.CompilerServices.CallerMemberName] string location = "")
        {
            // The caller's member name is filled in automatically, so log lines show which handler
            // saw the packet.
            var direction = outbound ? "OUT =>" : "IN <=";
            // ReSharper disable once EmptyGeneralCatchClause
            try
            {
                // Message bodies are removed by StripChatMessageBody before logging; any failure
                // in serializing or logging is swallowed.
                var packetXml = packet.toXML().StripChatMessageBody();

                _logger.Trace($"{location}\r\n--- XMPP --- {direction}\r\n{packetXml}\r\n");
            }
            catch (System.Exception)
            {
            }
        }
        #endregion

        #region ConnectionListener implementation

        /// <summary>
        /// Implement ConnectionListener interface
        /// </summary>
        public void connectionClosed()
        {
            _logger.Info("");
            // A normal close only clears the login flag; no reconnect is started here.
            IsLoggedIn = false;
        }

        /// <summary>
        /// Implement ConnectionListener interface
        /// </summary>
        /// <param name="ex"></param>
        public void connectionClosedOnError(java.lang.Exception ex)
        {
            // Marks the error state so the UI can tell an error from a normal close.
            _logger.Error(ex, nameof(connectionClosedOnError));
            IsLoggedIn = false;
            IsConnectionClosedOnError = true;

            // No stored settings means we already logged out, so no re-login is attempted.
            if (_connectionSettings == null)
            {
                return;
            }
            
            // ReSharper disable once EmptyGeneralCatchClause
            try
            {
                var retryLogin = false;
                if (ex.getMessage().Contains("Tag mismatch"))
                {
                    _logger.Info("Retry chat login for solving SSL Exception");
                    return;
                }

                // Another user with same config logged in. Server requests us to reconnect.
                if (ex is XMPPException xmppException)
                {
                    // Only a stream error with code "conflict" leads to a new login; every other
                    // error leaves the service logged out.
                    var streamError = xmppException.getStreamError();
                    if (streamError != null)
                    {
                        var errorCode = streamError.getCode();
                        // Null or empty codes are skipped before the comparison.
                        if (!string.IsNullOrEmpty(errorCode) && errorCode.Equals("conflict"))
                        {
                            retryLogin = true;
                            _logger.Info("Retry chat login for solving stream conflict");
                        }
                    }
                }

                // Without a conflict the method stops here and the error flag stays set.
                if (!retryLogin)
                {
                    return;
                }

                // The error flag is cleared before the new login is queued.
                IsConnectionClosedOnError = false;
                // The field is read when the queued delegate runs; if a logout ran first it is
                // null and LoginAsync logs an error and returns.
                Enqueue(() => LoginAsync(_connectionSettings));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Implement ConnectionListener interface
        /// </summary>
        /// <param name="i"></param>
        public void reconnectingIn(int i)
        {
            // Only logged; the reconnect itself is driven by the connection.
            _logger.Trace($"Try reconnect in {i} sec.");
        }

        /// <summary>
        /// Implement ConnectionListener interface
        /// </summary>
        public void reconnectionSuccessful()
        {
            // After an automatic reconnect the flags are restored; presence is not resent here.
            _logger.Info("");
            IsLoggedIn = true;
            IsConnectionClosedOnError = false;
        }

        /// <summary>
        /// Implement ConnectionListener interface
        /// </summary>
        /// <param name="ex"></param>
        public void reconnectionFailed(java.lang.Exception ex)
        {
            // The error flag is left as it was; only the login flag is cleared.
            _logger.Error(ex, "reconnectionFailed");
            IsLoggedIn = false;
        }

        #endregion

        #region PacketFilter implementation

        /// <summary>
        /// Filter for the packet listener: accepts the custom archive and ping IQ types and only
        /// those messages that carry a carbon copy extension.
        /// </summary>
        public bool accept(Packet receivedPacket)
        {
            // A null packet is rejected before logging.
            if (receivedPacket == null)
            {
                return false;
            }
            
            LogPacket(false, receivedPacket, nameof(accept));

            // Java class names of .NET types are prefixed by "cli."
            try
            {
                // Matching uses Java canonical class names, so the custom .NET packet types appear
                // with the "cli." prefix.
                switch (((java.lang.Object)receivedPacket).getClass().getCanonicalName())
                {
                    case "cli.CYTEREN.Domain.Models.Chat.IqCollectionListPacket":
                    case "cli.CYTEREN.Domain.Models.Chat.IqChatPacket":
                    case "cli.CYTEREN.Domain.Models.Chat.IqPingRequest":
                    {
                        return true;
                    }
                    case "org.jivesoftware.smack.packet.Message":
                    {
                        // Plain messages without the carbons extension are left to the chat
                        // manager and not handled here.
                        return (receivedPacket as Message)?.getExtension("urn:xmpp:carbons:2") != null; 
                    }
                }
            }
            catch (System.InvalidCastException)
            {
            }

            // Every other packet type, and any packet whose cast fails, is rejected.
            return false;
        }

        /// <summary>
        /// Dispatches the packets passed by accept to the archive controller, the ping responder or
        /// the carbon handler; errors are logged and not rethrown.
        /// </summary>
        public void processPacket(Packet receivedPacket)
        {
            if (receivedPacket == null)
            {
                return;
            }
            LogPacket(false, receivedPacket, nameof(processPacket));
            // ReSharper disable once CatchAllClause
            try
            {
                // Type pattern matching mirrors the class names checked in accept.
                switch (receivedPacket)
                {
                    case IqCollectionListPacket collectionListPacket:
                    {
                        _archiveSyncController.OnIqCollectionListReceived(collectionListPacket);
                        break;
                    }
                    case IqChatPacket iqChatPacket:
                    {
                        _archiveSyncController.OnIqChatReceived(iqChatPacket);
                        break;
                    }
                    case IqPingRequest pingRequest:
                    {
                        OnIqPingRequestReceived(pingRequest);
                        break;
                    }
                    case Message message:
                    {
                        // Messages without a readable carbon copy are ignored.
                        var carbonCopy = CarbonExtension.GetFrom(message);
                        if (carbonCopy != null)
                        {
                            OnCarbonCopyReceived(carbonCopy);
                        }
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Forward a carbon copy of an incoming message which fas been sent to another of our devices.
        /// </summary>
        private void OnCarbonCopyReceived(CarbonExtension carbonCopy)
        {
            // Routes a copied message to the existing session of the peer; no session is created
            // for unknown peers.
            var forwarded = carbonCopy.GetForwarded();
            var direction = carbonCopy.GetDirection();

            // Copies without a message or with an empty body are dropped.
            var message = forwarded.getForwardedPacket() as Message;
            if (string.IsNullOrEmpty(message?.getBody()))
            {
                return;
            }

            // Find session for peer JabberId
            var peerJabberId = direction == CarbonExtension.Direction.Sent ? message.getTo() : message.getFrom();

            // For a sent copy the peer is the recipient, for a received copy the sender; lookup
            // normalizes the id to its bare form.
            var peer2PeerChatSession = FindPeer2PeerChatSession(peerJabberId);
            if (peer2PeerChatSession == null)
            {
                return;
            }

            _logger.Trace($"Received carbon copy. Peer: {peerJabberId}, direction: {direction}");

            // The flag tells the session whether the copy is a message we sent from another
            // client.
            peer2PeerChatSession.OnCarbonCopyReceived(message, direction == CarbonExtension.Direction.Sent);
        }
        
        /// <summary>
        /// Respond to a ping request with a ping response.
        /// </summary>
        /// <param name="pingRequest"></param>
        private void OnIqPingRequestReceived(IqPingRequest pingRequest)
        {
            try
            {
                // The packet id is read first because the response must reuse it.
                var packetId = pingRequest.getPacketID();

                LogPacket(false, pingRequest, nameof(OnIqPingRequestReceived));

                // Create a response. Set to as well as packet ID is important 
                // for Openfire to relate the response to the appropriate request.
                var pingResponse = new IqPingRequest();

                // Set the packet ID
                pingResponse.setPacketID(packetId);

                // Set to make it a proper response
                pingResponse.setType(IQ.Type.RESULT);

                // Set a proper sender/recipient
                pingResponse.setFrom(pingRequest.getTo());
                // From and to are swapped, so the response goes back to the sender of the request.
                pingResponse.setTo(pingRequest.getFrom());

                LogPacket(true, pingResponse, nameof(OnIqPingRequestReceived));

                // Throws if the connection was cleared meanwhile; the catch only logs a warning.
                OpenFireConnection.sendPacket(pingResponse);
            }
            catch (System.Exception ex)
            {
                _logger.Warn(ex);
            }
        }

        /// <summary>
        /// Activate Carbon Copies
        /// </summary>
        private void EnableCarbonCopies()
        {
            try
            {
                // Carbon copies are switched on by sending a request built with true; this is
                // called once during login.
                var carbonRequest = new IqCarbonRequest(true);
                // Set full JID as sender
                carbonRequest.setFrom(_fullJabberId);
                LogPacket(true, carbonRequest, nameof(EnableCarbonCopies));

                // Null-conditional send, so without a connection nothing is sent.
                OpenFireConnection?.sendPacket(carbonRequest);
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex);
            }
        }
        #endregion PacketFilter implementation

        /// <summary>
        /// Try to obtain a user name for a jabberId from the internal roster.
        /// If no name is available or the user is unknown, return empty string.
        /// </summary>
        /// <param name="jabberId"></param>
        /// <returns></returns>
        private string GetDisplayNameForJabberIdFromRoster(string jabberId)
        {
            // Cache hits return at once; the cache holds only non-empty names.
            if (_cachedDisplayNames.TryGetValue(jabberId, out var displayName))
            {
                return displayName;
            }

            // Unknown JIDs and roster entries without a name both give an empty string.
            displayName = RosterController.GetRosterEntryForJabberId(jabberId)?.DisplayName ?? string.Empty;
            // Empty names are not cached, so a name added to the roster later is still picked up.
            if (string.IsNullOrEmpty(displayName))
            {
                return displayName;
            }

            // TryAdd keeps the first stored value if two threads resolve the same JID at once.
            _cachedDisplayNames.TryAdd(jabberId, displayName);

            return displayName;
        }
        
    }
}
