/*
 * Wraps one multi-user chat room as a chat session, passing room messages, participant joins and
 * subject changes into the BaseChatSession history and its Subject. The constructor registers this
 * object as message, participant and subject listener on the room, and Dispose removes all three
 * and leaves the room. For non-persistent rooms, the subject is a comma-separated list of
 * participant display names that grows as people join. Sending, inviting, listing occupants and
 * changing the subject run on background tasks, and their errors are logged rather than thrown.
 */
using NLog;
using org.jivesoftware.smack;
using org.jivesoftware.smack.packet;
using org.jivesoftware.smackx.muc;
using SolvaRia.Utils.Utils;
using CYTEREN.Domain.Models.Chat;
using CYTEREN.Localization;
using CYTEREN.Utils;

namespace CYTEREN.Domain.Services.Chat
{
    public class MultiUserChatSession : BaseChatSession, ParticipantStatusListener, PacketListener, SubjectUpdatedListener, IDisposable
    {
        private readonly Logger _logger;
        private readonly MultiUserChat _multiUserChat;
        public bool IsPersistentMultiUserChat { get; }
        public bool IsOwnMultiUserChat { get; }
        public string Name { get; }

        /// <summary>
        /// Name is taken from the room. A subject passed in replaces the base value only when it is
        /// not empty.
        /// </summary>
        internal MultiUserChatSession(ChatService chatService, string ownJabberId, string peerJabberId, string peerName, MultiUserChat multiUserChat, bool isOwnMultiUserChat, bool isPersistentMultiUserChat, string subject)
            : base(chatService, ownJabberId, peerJabberId, peerName, null, true)
        {
            _logger = NLogConfigurator.GetLogger4CurrentClass(chatService.AgentName);
            _multiUserChat = multiUserChat;
            IsPersistentMultiUserChat = isPersistentMultiUserChat;
            IsOwnMultiUserChat = isOwnMultiUserChat;
            Name = multiUserChat.getRoom();

            if (!string.IsNullOrEmpty(subject))
                Subject = subject;

            _multiUserChat.addMessageListener(this);
            _multiUserChat.addParticipantStatusListener(this);
            _multiUserChat.addSubjectUpdatedListener(this);
        }

        /// <summary>
        /// This callback and the other role, ban, voice and nickname callbacks are required by the
        /// participant listener interface and are left empty.
        /// </summary>
        public void adminGranted(string str)
        {
        }

        public void adminRevoked(string str)
        {
        }

        public void banned(string str1, string str2, string str3)
        {
        }

        /// <summary>
        /// Persistent rooms keep their subject. Otherwise the first name becomes the subject, later
        /// names are appended after ", ", and a name already present is skipped. Example: subject
        /// "Ann", then Bob joins, gives "Ann, Bob"; Ann joining again leaves it unchanged.
        /// </summary>
        public void joined(string jabberIdJoined)
        {
            _logger.Trace("Multi user chat joined: " + jabberIdJoined);
            if (IsPersistentMultiUserChat)
                return;

            try
            {
                // The occupant's JID is resolved to a display name. An empty name ends the method,
                // so that participant is not added.
                var participant = _multiUserChat.getOccupant(jabberIdJoined);
                var newParticipant = ChatService.GetDisplayName(participant.getJid());
                if (string.IsNullOrEmpty(newParticipant))
                    return;

                if (string.IsNullOrEmpty(Subject))
                {
                    Subject = newParticipant;
                    return;
                }

                if (Subject.Split(new[] { ", " }, StringSplitOptions.None).Contains(newParticipant))
                    return;

                Subject = Subject + ", " + newParticipant;

            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        public void kicked(string str1, string str2, string str3)
        {
        }

        public void left(string jabberIdLeft)
        {
            _logger.Trace("Multi user chat left: " + jabberIdLeft);
        }

        public void membershipGranted(string str)
        {
        }

        public void membershipRevoked(string str)
        {
        }

        public void moderatorGranted(string str)
        {
        }

        public void moderatorRevoked(string str)
        {
        }

        public void nicknameChanged(string str1, string str2)
        {
        }

        public void ownershipGranted(string str)
        {
        }

        public void ownershipRevoked(string str)
        {
        }

        public void voiceGranted(string str)
        {
        }

        public void voiceRevoked(string str)
        {
        }

        /// <summary>
        /// A subject from the room overwrites the local one, including a list built by joined.
        /// </summary>
        public void subjectUpdated(string newSubject, string from)
        {
            _logger.Trace(newSubject + ", " + from);
            Subject = newSubject;
        }

        /// <summary>
        /// Ignores packets that are not messages and messages without a body. An error code is only
        /// logged, and a body that arrives with it is still processed.
        /// </summary>
        public void processPacket(Packet receivedPacket)
        {
            if (receivedPacket is not Message chatMessageFromPacket)
                return;

            try
            {
                ChatService.LogPacket(false, chatMessageFromPacket, "UccChatSession.processPacket");

                var packetError = receivedPacket.getError();
                if (packetError != null && packetError.getCode() != 0)
                {
                    _logger.Trace("Received chat error: " + packetError.getCode());
                }

                var chatMessage = chatMessageFromPacket.getBody();
                if (string.IsNullOrEmpty(chatMessage))
                    return;

                // The sender address is room/nickname, so the resource part is the room nickname.
                // The helpers then derive the real JID and the display name from that nickname.
                // Own messages are found by comparing the real JID with OwnJabberId.
                var normalizedJabberId = receivedPacket.getFrom();
                var chatRoomNickName = normalizedJabberId.GetResourceFromJabberId();
                var fullJabberId = chatRoomNickName?.GetRealJabberIdFromChatRoomNickName();
                var isOwnMessage = string.Equals(fullJabberId, ChatService.OwnJabberId);
                var displayName = isOwnMessage ? ChatService.DisplayName : chatRoomNickName.GetDisplayNameFromChatRoomNickName();

                _logger.Trace("ReceivedPacket " + normalizedJabberId);

                var messageTimeStamp = DateTime.Now;
                var isDelayedChatMessage = false;

                // A delay extension with a usable date supplies the timestamp. Otherwise the
                // message is stamped with local time.
                if (chatMessageFromPacket.getExtension("x", "jabber:x:delay") is DelayExtension delayExtension)
                {
                    var delayExtensionDate = delayExtension.GetDate();
                    if (delayExtensionDate != DateTime.MinValue)
                    {
                        isDelayedChatMessage = true;
                        messageTimeStamp = delayExtensionDate;
                    }
                }

                // Own messages echoed by the room are dropped unless they are delayed. Live sends
                // are already recorded by SendChatMessageAsync, and delayed copies are added as
                // sent under their packet ID.
                if (isOwnMessage)
                {
                    if (isDelayedChatMessage)
                    {
                        AddSentChatMessage(chatMessageFromPacket.getPacketID(), chatMessage, messageTimeStamp);
                    }
                    return;
                }

                // This flag is true whenever the delay extension exists, even when its date was
                // MinValue and the local time was used.
                var isDelayedMessage = receivedPacket.getExtension("x", "jabber:x:delay") != null;

                AddReceivedChatMessage(fullJabberId, chatMessageFromPacket.getPacketID(), chatMessage, messageTimeStamp, displayName, isDelayedMessage);
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        /// <summary>
        /// Returns an empty list when there is no room. Occupants are skipped when they cannot be
        /// resolved, when their bare JID is the own JID, or when they are not in the roster. An
        /// error on one occupant skips only that occupant. The JID and name come from the roster
        /// entry.
        /// </summary>
        public async Task<List<ChatParticipant>> GetMultiUserChatParticipantsAsync()
        {
            _logger.Trace("");
            var result = new List<ChatParticipant>();
            if (_multiUserChat == null)
                return result;

            await Task.Run(() =>
            {
                try
                {
                    var participants = _multiUserChat.getOccupants();
                    while (participants.hasNext())
                    {
                        try
                        {
                            var participant = (string)participants.next();
                            var occupant = _multiUserChat.getOccupant(participant);
                            if (occupant == null)
                                continue;
                            var jabberId = occupant.getJid().RemoveResourceFromJabberId();
                            if (jabberId == ChatService.OwnJabberId)
                                continue;
                            var rosterEntry = ChatService.RosterController.GetRosterEntryForJabberId(jabberId);
                            if (rosterEntry == null)
                                continue;
                            result.Add(new ChatParticipant(rosterEntry.JabberId, rosterEntry.DisplayName));
                        }
                        catch (Exception e)
                        {
                            _logger.Error(e);
                        }
                    }
                }
                catch (Exception e)
                {
                    _logger.Error(e);
                }
            });
            return result;
        }


        /// <summary>
        /// Does nothing when there is no room. The invitation carries a localized join text, and a
        /// failure is only logged.
        /// </summary>
        public async Task InviteToMultiUserChatSessionAsync(string jabberId)
        {
            await Task.Run(() =>
            {
                if (_multiUserChat == null)
                    return;
                try
                {
                    _logger.Info("Invite " + jabberId + " to multi user chat.");
                    _multiUserChat.invite(jabberId, LocalizationResource.ChatJoinChatRoomMessage);
                }
                catch (Exception e)
                {
                    _logger.Error(e, "Could not send invitation to multi user chat.");
                }
            });
        }

        /// <summary>
        /// Returns 0 on success or when there is no room, and 503 when sending throws. The message
        /// goes to the room JID as groupchat and is recorded as sent at once under its packet ID,
        /// which is why processPacket drops the live echo.
        /// </summary>
        public override async Task<int> SendChatMessageAsync(string messageText, string threadId)
        {
            var errorCode = 0;
            await Task.Run(() =>
            {
                try
                {
                    _logger.Trace("Send multi user chat message to " + PeerJabberId);
                    if (_multiUserChat == null)
                        return;

                    var packet = new Message(PeerJabberId, Message.Type.groupchat);
                    packet.setBody(messageText);
                    if (!string.IsNullOrEmpty(threadId))
                    {
                        packet.setThread(threadId);
                    }
                    TrackingUtils.TrackEvent(TrackedEvent.Chat, "chatType", "muc");
                    ChatService.LogPacket(true, packet, "UccChatSession.SendMultiUserChatMessageInternal");
                    _multiUserChat.sendMessage(packet);
                    AddSentChatMessage(packet.getPacketID(), messageText, DateTime.Now);
                }
                catch (Exception e)
                {
                    _logger.Error(e, "Could not sent multi user chat message");
                    errorCode = 503;
                }
            });
            return errorCode;
        }

        /// <summary>
        /// Appends the display names of the given JIDs to the current Subject with ", " and sends
        /// the result to the room, without a duplicate check. Example: subject "Ann" and one JID
        /// named Bob gives "Ann, Bob". Subject itself is not assigned here and changes only through
        /// subjectUpdated.
        /// </summary>
        public async Task UpdateTemporaryMultiUserChatSubject(IEnumerable<string> jabberIds)
        {
            await Task.Run(() =>
            {
                var subject = Subject;
                foreach (var displayName in jabberIds.Select(ChatService.GetDisplayName))
                {
                    subject = string.IsNullOrEmpty(subject) ? displayName : string.Join(", ", subject, displayName);
                }
                _multiUserChat.changeSubject(subject);
            });
        }

        /// <summary>
        /// The three listeners are removed and the room is left inside one try block. A failure
        /// there is logged, so base.Dispose still runs.
        /// </summary>
        public void Dispose()
        {
            try
            {
                _multiUserChat?.removeMessageListener(this);
                _multiUserChat?.removeParticipantStatusListener(this);
                _multiUserChat?.removeSubjectUpdatedListener(this);
                _multiUserChat?.leave();
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
            base.Dispose();
        }
    }
}
