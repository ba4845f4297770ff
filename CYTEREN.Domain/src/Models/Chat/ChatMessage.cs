/*
 * Holds one chat message with fixed content and a mutable seen flag, and publishes changes to that
 * flag through HasSeenChanged.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using CYTEREN.Utils;

namespace CYTEREN.Domain.Models.Chat;

public class ChatMessage : IComparable
{

   private bool _seen;
   /// <summary>
   /// Replays only the latest change to late subscribers. The seen value passed to the constructor
   /// is never emitted.
   /// </summary>
   private readonly ISubject<bool> _hasSeenChanged = new ReplaySubject<bool>(1);
   public IObservable<bool> HasSeenChanged => _hasSeenChanged.AsObservable();

   public readonly string OwnJabberId;
   public readonly string PeerJabberId;
   public readonly string DisplayName;
   public readonly string PacketId;
   public string MessageText { get; }
   public readonly bool Outbound;
   public readonly DateTime Timestamp;
   public readonly string MessageHash;

   internal ChatMessage(string ownJabberId, string peerJabberId, string packetId, string messageText, bool outbound, 
      DateTime timestamp, bool seen, string displayName, string hash = null)
   {
      OwnJabberId = ownJabberId;
      PeerJabberId = peerJabberId.RemoveResourceFromJabberId();
      PacketId = packetId;
      MessageText = messageText.FixSmackLineBreak();
      Outbound = outbound;
      Timestamp = timestamp;
      DisplayName = displayName;
      _seen = seen;
      // When no hash is supplied, one is derived from the processed peer id, packet id and text.
      // Messages that agree in all three therefore share a hash.
      MessageHash = hash ?? (PeerJabberId + PacketId + MessageText).GetSha512HashStringLower(); 
   }

   internal void SetSeen(bool seen)
   {
      // Only real changes are published, so repeating the current value emits nothing.
      if (seen == _seen)
         return;
      _seen = seen;
      _hasSeenChanged.OnNext(seen);
   }

   public bool Seen => _seen;

   /// <summary>
   /// For sorting support: We offer to sort by time
   /// </summary>
   /// <param name="obj"></param>
   /// <returns></returns>
   public int CompareTo(object obj) => obj is ChatMessage chatMessage ? Timestamp.CompareTo(chatMessage.Timestamp) : 0;
}
