using DynamicData;
using CYTEREN.Domain.Models.Chat;
using CYTEREN.Domain.Models.Events;

namespace CYTEREN.Domain.Services.Chat.Interfaces;

/// <summary>
/// The chat feature as the presentation layer sees it: chat sessions with single peers and in
/// chat rooms, search in the chat history and file transfers.
/// </summary>
public interface IChatService
{
    /// <summary>
    /// Jabber ID of the chat session that was last asked to be shown.
    /// </summary>
    IObservable<string> LastRequestedChatSessionChanged { get; }

    IObservable<IChangeSet<Peer2PeerChatSession>> ConnectPeer2PeerChatSessions();

    IObservable<IChangeSet<MultiUserChatSession>> ConnectMultiUserChatSessions();

    IObservable<IChangeSet<ChatMessageCollection>> ConnectSearchResults();

    /// <summary>
    /// Finds or starts the chat session with a peer. Callers of this interface show the session
    /// unless they say otherwise.
    /// </summary>
    Task<Peer2PeerChatSession> OpenPeer2PeerChatSessionAsync(string jabberId, bool showChatSession = true,
        bool isInitializing = false, bool informLastRequestedChatSessionSubscriber = true);

    Task<MultiUserChatSession> OpenTemporaryMultiUserChat(string subject);

    List<ChatParticipant> GetAllAvailableChatParticipants();

    /// <summary>
    /// Starts a new search in one chat session, or in all of them when chatSession is null.
    /// </summary>
    void SearchMessages(BaseChatSession chatSession, string searchFor, int maxHitsPerPage = 25);

    void LoadMoreSearchResults(int maxHitsPerPage);

    FileTransferDetails SendFile(Peer2PeerChatSession chatSession, string localFileFullPath);

    FileTransferDetails ReceiveFile(Peer2PeerChatSession chatSession, FileTransferDetails fileTransferDetails,
        string destinationFolder);

    void RejectFile(Peer2PeerChatSession chatSession, FileTransferDetails fileTransferDetails);

    /// <summary>
    /// Sends the own chat presence state to the chat server.
    /// </summary>
    Task SetOwnPresenceAsync(XmppPresenceState presenceState);
}
