/*
 * Wraps one XMPP one-to-one conversation with a peer. Live messages from the attached Smack chat
 * and inbound carbon copies both go through ProcessMessage, which records them through the base
 * session's AddReceivedChatMessage. SendChatMessageAsync sends outgoing text and records it with
 * AddSentChatMessage. Replies first go through the chat object that last delivered a message, then
 * the assigned chat, then the raw connection. Peer typing state is kept in PeerIsTyping and pushed
 * to a replaying observable. Two DynamicData lists hold incoming and outgoing file transfers for
 * observers, and Dispose empties them and detaches from the chat before the base cleanup.
 */
using System.Net;
using Enumerable = System.Linq.Enumerable;
using CYTEREN.Domain.Models.Chat;
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using DynamicData;
using NLog;
using org.jivesoftware.smack;
using org.jivesoftware.smack.packet;
using org.jivesoftware.smackx;
using SolvaRia.Utils.Utils;
using CYTEREN.Utils;
using System.Threading.Tasks;

namespace CYTEREN.Domain.Services.Chat;

public class Peer2PeerChatSession : BaseChatSession, ChatStateListener, org.jivesoftware.smack.MessageListener, IDisposable
{
    /// <summary>
    /// Replays the latest typing state (buffer size 1), so a subscriber that connects late at once
    /// receives the current value instead of waiting for the next change.
    /// </summary>
    private readonly ISubject<bool> _peerIsTypingChanged = new ReplaySubject<bool>(1);
    private readonly Logger _logger;
    private org.jivesoftware.smack.Chat _chat;
    /// <summary>
    /// Chat object that delivered the most recent message; inbound carbon copies set it to _chat.
    /// Sending tries it first and sets it to null when sending through it throws.
    /// </summary>
    private org.jivesoftware.smack.Chat _chatOfLastReceivedMessage;

    public IObservable<bool> PeerIsTypingChanged => _peerIsTypingChanged.AsObservable();
    public bool PeerIsTyping { get; private set; }
        
    /// <summary>
    /// Outgoing and incoming transfers are kept apart so each can be observed on its own; both are
    /// only edited through the static helpers below and emptied in Dispose.
    /// </summary>
    private readonly ISourceList<FileTransferDetails> _outgoingFileTransferSourceList = new SourceList<FileTransferDetails>();
    private readonly ISourceList<FileTransferDetails> _incomingFileTransferSourceList = new SourceList<FileTransferDetails>();

    internal Peer2PeerChatSession(ChatService chatService, string ownJabberId, string peerJabberId, string peerName, ChatSession chatSession, org.jivesoftware.smack.Chat chat) : 
        base(chatService, ownJabberId, peerJabberId, peerName, chatSession, false)
    {
        _logger = NLogConfigurator.GetLogger4CurrentClass(chatService.AgentName);
        AssignToChat(chat);
    }

    /// <summary>
    /// Moves the message listener from the previous chat to the new one, so the session does not
    /// get callbacks from both; passing null leaves the session with no chat attached.
    /// </summary>
    internal void AssignToChat(org.jivesoftware.smack.Chat newChat)
    {
        // An error while detaching from the old chat is swallowed, so the new chat is still
        // attached.
        try
        {
            _chat?.removeMessageListener(this);
        }
        catch 
        {
            ;
        }

        _chat = newChat;
        _chat?.addMessageListener(this);
    }

    #region XMPP: MessageListener & ChatStateListener
    /// <summary>
    /// Any state other than composing, such as active or paused, clears the typing flag.
    /// </summary>
    public void stateChanged(org.jivesoftware.smack.Chat c, ChatState cs)
    {
        OnReceivedComposingNotification(cs == ChatState.composing);
    }

    /// <summary>
    /// Live messages from the Smack chat enter here; carbon copies arrive through
    /// OnCarbonCopyReceived instead.
    /// </summary>
    public void processMessage(org.jivesoftware.smack.Chat chat, Message message)
    {
        ProcessMessage(chat, message, false);
    }
    #endregion

    #region chat messages
    /// <summary>
    /// Returns 0 on success, or 503 if building or sending the message threw or no connection is
    /// left. A send path that fails is dropped and the next one is tried, so the caller only sees an
    /// error when no path sends it.
    /// </summary>
    public override async Task<int> SendChatMessageAsync(string messageText, string threadId)
    {
        // Written inside the Task.Run lambda and read only after the await completes; it stays 0
        // unless a catch or the no-connection branch sets it.
        int errorCode = 0;
        await Task.Run(() =>
        {
            try
            {
                // Replies go to the address last received from; the peer's id is used when that is
                // null or empty.
                string sendToJid = LastReceivedJabberId;
                if (string.IsNullOrEmpty(sendToJid))
                {
                    sendToJid = PeerJabberId;
                }

                _logger.Trace("Send chat message to " + sendToJid);

                Message message = new Message(sendToJid, Message.Type.chat);
                message.setBody(messageText);
                if (!string.IsNullOrEmpty(threadId))
                {
                    message.setThread(threadId);
                }

                // Counted before any send is tried, so it is recorded even when sending later
                // fails.
                TrackingUtils.TrackEvent(TrackedEvent.OnchatWindowSent, "chatType", "peer2peer");

                bool sent = false;

                // first we try to send the message to the chat of the last received message
                if (_chatOfLastReceivedMessage != null)
                {
                    // A throw here drops this chat reference, so this and later sends move
                    // straight on to the next path.
                    try
                    {
                        ChatService.LogPacket(true, message, "Peer2PeerChatSession.SendChatMessage");
                        _chatOfLastReceivedMessage.sendMessage(message);
                        sent = true;
                    }
                    catch (Exception)
                    {
                        _chatOfLastReceivedMessage = null;
                    }
                }

                // otherwise we try to send the chat message to the chat of the peer
                if (!sent && _chat != null)
                {
                    try
                    {
                        ChatService.LogPacket(true, message, "Peer2PeerChatSession.SendChatMessage");
                        _chat.sendMessage(message);
                        sent = true;
                    }
                    catch (Exception)
                    {
                        // Clearing _chat also affects SendIsTyping, which then passes null to
                        // SetChatState until AssignToChat supplies a new chat.
                        _chat = null;
                    }
                }

                // last resort: send as packet 
                if (!sent)
                {
                    // With no connection the message cannot be sent, so it is not recorded and
                    // an error is returned.
                    var connection = ChatService.OpenFireConnection;
                    if (connection != null)
                    {
                        ChatService.LogPacket(true, message, "Peer2PeerChatSession.SendChatMessage");
                        // This path sends the packet directly on the connection without any Chat
                        // object; the message is still recorded below.
                        connection.sendPacket(message);
                    }
                    else
                    {
                        _logger.Error("Could not send chat message: no connection.");
                        errorCode = (int) HttpStatusCode.ServiceUnavailable;
                        // Returns only from the lambda, which skips AddSentChatMessage; the method
                        // then returns 503.
                        return;
                    }
                }

                // Reached once any of the three paths has sent the message; the packet id ties the
                // local record to the message that went out.
                AddSentChatMessage(message.getPacketID(), messageText, DateTime.Now);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Could not send chat message.");
                errorCode = (int) HttpStatusCode.ServiceUnavailable;
            }
        });
        return errorCode;
    }
    #endregion


    #region carbon copies
    
    /// <summary>
    /// Outbound copies are messages this account sent from elsewhere and are recorded as sent at
    /// local time; inbound copies take the normal receive path, attributed to _chat.
    /// </summary>
    internal void OnCarbonCopyReceived(Message message, bool outbound)
    {
        if (outbound)
        {
            AddSentChatMessage(message.getPacketID(), message.getBody(), DateTime.Now);
        }
        else
        {
            ProcessMessage(_chat, message, true);
        }
    }
    #endregion

    /// <summary>
    /// For every non-null message, the typing flag is cleared and the delivering chat is remembered
    /// before bodyless messages are dropped. An error code is only logged, so an error message that
    /// carries a body is still recorded.
    /// </summary>
    private void ProcessMessage(org.jivesoftware.smack.Chat chat, Message message, bool wasCarbonCopy)
    {
        if (message != null)
        {
            ChatService.LogPacket(false, message, "Peer2PeerChatSession.ProcessMessage");

            OnReceivedComposingNotification(false);

            XMPPError error = message.getError();
            if (error != null && error.getCode() != 0)
            {
                _logger.Trace($"Received chat error: {error.getCode()}");
            }
            _chatOfLastReceivedMessage = chat;

            string from = message.getFrom();
            string messageBody = message.getBody();
            if (string.IsNullOrEmpty(messageBody))
            {
                return;
            }

            DateTime date = DateTime.Now;
                
            // Received message is a delayed message (timestamp does not represent the actual time the chat message was sent).
            DelayExtension extension = message.getExtension("x", "jabber:x:delay") as DelayExtension;
            if (extension != null)
            {
                // MinValue counts as no usable timestamp, so the local receive time is kept.
                DateTime delayed = extension.GetDate();
                if (delayed != DateTime.MinValue)
                {
                    date = delayed;
                    _logger.Trace("Is delayed message. Timestamp: {0}", date);
                }
            }

            AddReceivedChatMessage(from, message.getPacketID(), messageBody, date, PeerName, false);
        }
    }

    #region composing notification 
    /// <summary>
    /// Sends composing while typing and active otherwise through the assigned chat only, never
    /// through _chatOfLastReceivedMessage.
    /// </summary>
    public void SendIsTyping(bool isTyping)
    {
        ChatService.SetChatState(isTyping ? ChatState.composing : ChatState.active, _chat);
    }

    private void OnReceivedComposingNotification(bool isTyping)
    {
        SetPeerIsTyping(isTyping);
    }

    /// <summary>
    /// The property is set before OnNext, so handlers that read PeerIsTyping see the new value. It
    /// emits on every call, even when the value is unchanged; for example, each incoming message
    /// pushes false again.
    /// </summary>
    private void SetPeerIsTyping(bool isTyping)
    {
        PeerIsTyping = isTyping;
        _peerIsTypingChanged.OnNext(isTyping);
    }
    #endregion

    #region file transfers
    public IObservable<IChangeSet<FileTransferDetails>> ConnectOutgoingFileTransferList()
    {
        return ConnectFileTransferList(_outgoingFileTransferSourceList);
    }

    internal void AddOutgoingFileTransfer(FileTransferDetails fileTransferDetails)
    {
        AddFileTransfer(_outgoingFileTransferSourceList, fileTransferDetails);
    }

    internal void RemoveOutgoingFileTransfer(FileTransferDetails fileTransferDetails)
    {
        RemoveFileTransfer(_outgoingFileTransferSourceList, fileTransferDetails);
    }
        
    public IObservable<IChangeSet<FileTransferDetails>> ConnectIncomingFileTransferList()
    {
        return ConnectFileTransferList(_incomingFileTransferSourceList);
    }

    internal void AddIncomingFileTransfer(FileTransferDetails fileTransferDetails)
    {
        AddFileTransfer(_incomingFileTransferSourceList, fileTransferDetails);
    }

    internal void RemoveIncomingFileTransfer(FileTransferDetails fileTransferDetails)
    {
        RemoveFileTransfer(_incomingFileTransferSourceList, fileTransferDetails);
    }

    /// <summary>
    /// Connect gives each subscriber the current items as a first change set and then every later
    /// edit.
    /// </summary>
    private static IObservable<IChangeSet<FileTransferDetails>> ConnectFileTransferList(IObservableList<FileTransferDetails> sourceList)
    {
        return sourceList.Connect();
    }

    /// <summary>
    /// Edit batches the change, so subscribers receive one change set per call.
    /// </summary>
    private static void AddFileTransfer(ISourceList<FileTransferDetails> sourceList, FileTransferDetails fileTransferDetails)
    {
        sourceList.Edit(innerList => { innerList.Add(fileTransferDetails); });
    }

    private static void RemoveFileTransfer(ISourceList<FileTransferDetails> sourceList, FileTransferDetails fileTransferDetails)
    {
        // Remove uses the item's equality; an item not in the list leaves it unchanged.
        sourceList.Edit(innerList => { innerList.Remove(fileTransferDetails); });
    }

    private static void ClearFileTransferList(ISourceList<FileTransferDetails> sourceList)
    {
        sourceList.Edit(innerList => { innerList.Clear(); });
    }

    #endregion

    /// <summary>
    /// Declared with new and the class re-lists IDisposable, so this runs when called through this
    /// type or IDisposable, but not through a BaseChatSession reference.
    /// </summary>
    public new void Dispose()
    {
        // Clearing sends a removal change set to any connected subscribers before the session goes
        // away.
        ClearFileTransferList(_outgoingFileTransferSourceList);
        ClearFileTransferList(_incomingFileTransferSourceList);

        _chat?.removeMessageListener(this);
        base.Dispose();
    }
}
