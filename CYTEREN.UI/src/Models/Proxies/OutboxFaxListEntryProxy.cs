using System;
using System.ComponentModel;
using System.IO;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Various;

namespace CYTEREN.UI.Models.Proxies {
    /// <summary>
    /// Fax-list entry for a fax still waiting in the local fax queue. It always lies in the Queue
    /// folder; state, retry count and last change follow the queued fax.
    /// </summary>
    public class OutboxFaxListEntryProxy : FaxListEntryProxy {
        readonly QueuedFax _queuedFax;

        public override UciFaxFolder UciFaxFolder {
            get => UciFaxFolder.Queue;
            set { }
        }

        /// <summary>
        /// The name of the document that is to be sent.
        /// </summary>
        public override string Info {
            get => Path.GetFileName(_queuedFax.FilePath);
            protected set { }
        }

        /// <summary>
        /// A queued fax counts as failed once an attempt to send it failed.
        /// </summary>
        public override bool IsFailed {
            get => _queuedFax.RetryCount > 0;
            protected set { }
        }

        public override UciFaxState UciFaxState {
            get => _queuedFax.UciFaxState;
            protected set { }
        }

        public override string? FaxFilePath {
            get => _queuedFax.FilePath;
            set { }
        }

        public override int RetryCount {
            get => _queuedFax.RetryCount;
            protected set { }
        }

        public override DateTime LastChange {
            get => _queuedFax.LastChange;
            protected set { }
        }

        public override string Id => _queuedFax.Id;

        public override string JabberId => string.Empty;

        public override string Name => string.Empty;

        public override string PhoneNumber => _queuedFax.FaxNumber;

        public override DateTime Timestamp => _queuedFax.LastChange;

        public override DateTime StartTime => _queuedFax.LastChange;

        public override bool IsIncomingFax => false;

        public OutboxFaxListEntryProxy(QueuedFax queuedFax) {
            _queuedFax = queuedFax;
            _queuedFax.PropertyChanged += OnQueuedFaxPropertyChanged;
        }

        void OnQueuedFaxPropertyChanged(object? sender, PropertyChangedEventArgs e) {
            OnPropertyChanged(e.PropertyName);
            if (e.PropertyName == nameof(QueuedFax.RetryCount)) {
                OnPropertyChanged(nameof(IsFailed));
            } else if (e.PropertyName == nameof(QueuedFax.FaxNumber)) {
                OnPropertyChanged(nameof(PhoneNumber));
            }
        }

        public override void Dispose() {
            _queuedFax.PropertyChanged -= OnQueuedFaxPropertyChanged;
            base.Dispose();
        }
    }
}
