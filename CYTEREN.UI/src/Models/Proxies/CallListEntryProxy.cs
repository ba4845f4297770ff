/*
 * Wraps one call-list entry for binding and passes each read straight through to the wrapped
 * entry. Nothing is copied, so every get returns the entry's current value. The class subscribes
 * to nothing and raises no PropertyChanged of its own.
 */
using System;
using DynamicData.Binding;
using CYTEREN.Domain.Models.Uci.Lists;

namespace CYTEREN.UI.Models.Proxies {
    public class CallListEntryProxy : AbstractNotifyPropertyChanged, IDisposable {
        readonly UciCallListEntry _uciCallListEntry;

        public string Id => _uciCallListEntry.Id;

        public string Name => _uciCallListEntry.Name;

        public string PhoneNumber => _uciCallListEntry.PhoneNumber;

        public string GroupName => _uciCallListEntry.GroupName;

        public string VoicemailId => _uciCallListEntry.VoicemailId;

        public string JabberId => _uciCallListEntry.CallerJabberId;

        public string AccountId => _uciCallListEntry.CallerAccountId;

        public string Comment => _uciCallListEntry.Comment;

        public string CommentAuthor => _uciCallListEntry.CommentAuthor;

        public string CalledBackAuthor => _uciCallListEntry.CalledBackAuthor;

        public string AnsweredBy => _uciCallListEntry.AnsweredBy;

        public bool Inbound => _uciCallListEntry.Inbound;

        public bool CalledBack => _uciCallListEntry.CalledBack;

        public DateTime Timestamp => _uciCallListEntry.Timestamp;
        /// <summary>
        /// Calendar day of the call, with the time of day cut to midnight. For example, a Timestamp
        /// of 14:35 on some day gives 00:00 of that same day, and the DateTime.Kind is kept, which
        /// makes it usable as a grouping key.
        /// </summary>
        public DateTime Date => _uciCallListEntry.Timestamp.Date;

        public DateTime CommentModified => _uciCallListEntry.CommentModified;

        public DateTime CalledBackModified => _uciCallListEntry.CalledBackModified;

        public TimeSpan Duration => _uciCallListEntry.Duration;

        public UciCallDirection CallDirection => _uciCallListEntry.CallDirection;

        public UciCallResult CallResult => _uciCallListEntry.CallResult;

        public CallListEntryProxy(UciCallListEntry uciCallListEntry) {
            _uciCallListEntry = uciCallListEntry;
        }
        /// <summary>
        /// There is nothing to release, because the constructor sets up no subscriptions.
        /// </summary>
        public void Dispose() { }
    }
}
