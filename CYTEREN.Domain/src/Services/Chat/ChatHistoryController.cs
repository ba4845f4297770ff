using Newtonsoft.Json;
using NLog;
using SolvaRia.Utils.Utils;
using CYTEREN.Domain.Models.Chat;

namespace CYTEREN.Domain.Services.Chat;

/// <summary>
/// The local chat history of the logged-in user: the peer-to-peer chat sessions (and whether
/// each is hidden), their messages, and the time up to which the history was synchronized with
/// the server's archive. Each user and server has its own database, a file in the local
/// application data folder; changes are written a moment after they happen and when the
/// database is closed. Without UseChatHistory, the history is kept in memory only.
/// </summary>
public class ChatHistoryController : IDisposable
{
    private static readonly TimeSpan SaveDelay = TimeSpan.FromSeconds(2);

    private readonly Logger _logger;
    private readonly object _lock = new();
    private readonly Timer _saveTimer;
    private readonly Dictionary<string, ChatSession> _chatSessions = new();
    private readonly List<StoredChatMessage> _chatMessages = new();
    private readonly HashSet<string> _messageHashes = new();
    private DateTime _lastSynchronizationUtc = DateTime.MinValue;
    private string _databaseFile;
    private bool _isDirty;

    /// <summary>
    /// Folder of the databases; one file per user and server.
    /// </summary>
    private static readonly string DatabaseFolder = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CYTEREN", "ChatHistory");

    /// <summary>
    /// True when the history is written to the database file.
    /// </summary>
    public bool UseChatHistory { get; set; }

    internal ChatHistoryController(ChatService chatService, string agentName)
    {
        _logger = NLogConfigurator.GetLogger4CurrentClass(agentName);
        _saveTimer = new Timer(_ => Save());
    }

    /// <summary>
    /// Opens the database of a user (e.g. "user@server"), closing the one open before.
    /// </summary>
    public void OpenDatabase(string databaseName)
    {
        CloseDatabase();
        if (!UseChatHistory || string.IsNullOrEmpty(databaseName))
        {
            return;
        }

        var fileName = string.Concat(databaseName.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c));
        var databaseFile = Path.Combine(DatabaseFolder, fileName + ".json");
        lock (_lock)
        {
            _databaseFile = databaseFile;
            try
            {
                if (!File.Exists(databaseFile))
                {
                    _logger.Info("New chat history " + databaseFile);
                    return;
                }

                var database = JsonConvert.DeserializeObject<Database>(File.ReadAllText(databaseFile));
                if (database == null)
                {
                    return;
                }

                _lastSynchronizationUtc = database.LastSynchronizationUtc;
                foreach (var storedChatSession in database.ChatSessions ?? new List<StoredChatSession>())
                {
                    _chatSessions[storedChatSession.PeerJabberId] =
                        new ChatSession(storedChatSession.PeerJabberId, storedChatSession.IsHidden);
                }

                foreach (var storedChatMessage in database.ChatMessages ?? new List<StoredChatMessage>())
                {
                    if (_messageHashes.Add(storedChatMessage.MessageHash))
                    {
                        _chatMessages.Add(storedChatMessage);
                    }
                }

                _logger.Info($"Opened chat history {databaseFile}: {_chatSessions.Count} sessions, {_chatMessages.Count} messages");
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Could not read chat history " + databaseFile);
            }
        }
    }

    /// <summary>
    /// Writes what is not yet written and forgets the history of the user.
    /// </summary>
    public void CloseDatabase()
    {
        _saveTimer.Change(Timeout.Infinite, Timeout.Infinite);
        Save();
        lock (_lock)
        {
            _databaseFile = null;
            _chatSessions.Clear();
            _chatMessages.Clear();
            _messageHashes.Clear();
            _lastSynchronizationUtc = DateTime.MinValue;
        }
    }

    /// <summary>
    /// DateTime.MinValue when the history was never synchronized.
    /// </summary>
    public DateTime GetLastSynchronizationTimestampUtc()
    {
        lock (_lock)
        {
            return _lastSynchronizationUtc;
        }
    }

    public void UpdateLastSynchronizationTimestampUtc(DateTime lastSynchronizationUtc)
    {
        lock (_lock)
        {
            _lastSynchronizationUtc = lastSynchronizationUtc;
            SetDirty();
        }
    }

    /// <summary>
    /// The peers of all known chat sessions, hidden ones included.
    /// </summary>
    public List<string> GetPeerJabberIds()
    {
        lock (_lock)
        {
            return _chatSessions.Keys.ToList();
        }
    }

    /// <summary>
    /// The stored chat session with a peer, or a new one (hidden when createHidden). Opening a
    /// known hidden session again shows it, unless the sessions are just being loaded.
    /// </summary>
    public ChatSession TryGetChatSession(string peerJabberId, bool createHidden, bool isInitializing)
    {
        lock (_lock)
        {
            if (_chatSessions.TryGetValue(peerJabberId, out var chatSession))
            {
                if (chatSession.IsHidden && !createHidden && !isInitializing)
                {
                    chatSession.SetIsHidden(false);
                    SetDirty();
                }

                return chatSession;
            }

            chatSession = new ChatSession(peerJabberId, createHidden);
            _chatSessions[peerJabberId] = chatSession;
            SetDirty();
            return chatSession;
        }
    }

    internal void SetChatSessionHidden(string peerJabberId, bool isHidden)
    {
        lock (_lock)
        {
            if (!_chatSessions.TryGetValue(peerJabberId, out var chatSession))
            {
                chatSession = new ChatSession(peerJabberId, isHidden);
                _chatSessions[peerJabberId] = chatSession;
            }

            chatSession.SetIsHidden(isHidden);
            SetDirty();
        }
    }

    /// <summary>
    /// Stores a message; false when the history already holds it (same hash).
    /// </summary>
    internal bool AddChatMessage(ChatMessage chatMessage)
    {
        lock (_lock)
        {
            if (!_messageHashes.Add(chatMessage.MessageHash))
            {
                return false;
            }

            _chatMessages.Add(new StoredChatMessage(chatMessage));
            if (!_chatSessions.ContainsKey(chatMessage.PeerJabberId))
            {
                _chatSessions[chatMessage.PeerJabberId] = new ChatSession(chatMessage.PeerJabberId, false);
            }

            SetDirty();
            return true;
        }
    }

    internal void SetMessagesSeen(string peerJabberId)
    {
        lock (_lock)
        {
            foreach (var storedChatMessage in _chatMessages.Where(m => !m.Seen && m.PeerJabberId == peerJabberId))
            {
                storedChatMessage.Seen = true;
                SetDirty();
            }
        }
    }

    /// <summary>
    /// Messages, newest first, with a peer (all peers when peerJabberId is empty) whose text holds
    /// searchString (any text when it is empty), leaving out the first offset ones.
    /// </summary>
    public List<ChatMessage> GetMessages(string peerJabberId, string searchString, int offset, int count)
    {
        lock (_lock)
        {
            return _chatMessages
                .Where(m => string.IsNullOrEmpty(peerJabberId) || m.PeerJabberId == peerJabberId)
                .Where(m => string.IsNullOrEmpty(searchString) ||
                            (m.MessageText ?? string.Empty).Contains(searchString, StringComparison.CurrentCultureIgnoreCase))
                .OrderByDescending(m => m.Timestamp)
                .Skip(Math.Max(offset, 0))
                .Take(Math.Max(count, 0))
                .Select(m => m.ToChatMessage())
                .ToList();
        }
    }

    private void SetDirty()
    {
        if (_databaseFile == null)
        {
            return;
        }

        if (!_isDirty)
        {
            _saveTimer.Change(SaveDelay, Timeout.InfiniteTimeSpan);
        }

        _isDirty = true;
    }

    private void Save()
    {
        lock (_lock)
        {
            if (!_isDirty || _databaseFile == null)
            {
                return;
            }

            try
            {
                var database = new Database
                {
                    LastSynchronizationUtc = _lastSynchronizationUtc,
                    ChatSessions = _chatSessions.Values
                        .Select(s => new StoredChatSession { PeerJabberId = s.PeerJabberId, IsHidden = s.IsHidden }).ToList(),
                    ChatMessages = _chatMessages
                };
                Directory.CreateDirectory(Path.GetDirectoryName(_databaseFile)!);
                var temporaryFile = _databaseFile + ".tmp";
                File.WriteAllText(temporaryFile, JsonConvert.SerializeObject(database));
                File.Move(temporaryFile, _databaseFile, true);
                _isDirty = false;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Could not write chat history " + _databaseFile);
            }
        }
    }

    public void Dispose()
    {
        CloseDatabase();
        _saveTimer.Dispose();
    }

    private class Database
    {
        public DateTime LastSynchronizationUtc { get; set; }
        public List<StoredChatSession> ChatSessions { get; set; }
        public List<StoredChatMessage> ChatMessages { get; set; }
    }

    private class StoredChatSession
    {
        public string PeerJabberId { get; set; }
        public bool IsHidden { get; set; }
    }

    private class StoredChatMessage
    {
        public string OwnJabberId { get; set; }
        public string PeerJabberId { get; set; }
        public string DisplayName { get; set; }
        public string PacketId { get; set; }
        public string MessageText { get; set; }
        public bool Outbound { get; set; }
        public DateTime Timestamp { get; set; }
        public bool Seen { get; set; }
        public string MessageHash { get; set; }

        public StoredChatMessage()
        {
        }

        public StoredChatMessage(ChatMessage chatMessage)
        {
            OwnJabberId = chatMessage.OwnJabberId;
            PeerJabberId = chatMessage.PeerJabberId;
            DisplayName = chatMessage.DisplayName;
            PacketId = chatMessage.PacketId;
            MessageText = chatMessage.MessageText;
            Outbound = chatMessage.Outbound;
            Timestamp = chatMessage.Timestamp;
            Seen = chatMessage.Seen;
            MessageHash = chatMessage.MessageHash;
        }

        public ChatMessage ToChatMessage() => new ChatMessage(OwnJabberId, PeerJabberId ?? string.Empty, PacketId,
            MessageText ?? string.Empty, Outbound, Timestamp, Seen, DisplayName, MessageHash);
    }
}
