/*
 * Wraps a fax-list entry for binding. Most properties read through to the entry, while the folder
 * is held locally and updated from the entry's FolderChanged stream. Every member is virtual and
 * there is a protected parameterless constructor, so a subclass can supply its own values. Info
 * and IsFailed write back into the wrapped entry, and UciFaxState reports Ready unless it is
 * overridden. Dispose ends the folder subscription.
 */
using System;
using System.Reactive.Disposables;
using DynamicData.Binding;
using CYTEREN.Domain.Models.Uci.Lists;

namespace CYTEREN.UI.Models.Proxies {
    public class FaxListEntryProxy : AbstractNotifyPropertyChanged, IDisposable {
        readonly IDisposable? _cleanUp;
        readonly UciFaxListEntry _uciFaxListEntry;
        UciFaxFolder _uciFaxFolder;

        /// <summary>
        /// Updated by the FolderChanged handler, which re-reads the entry's folder; PropertyChanged
        /// is raised only when the folder differs.
        /// </summary>
        public virtual UciFaxFolder UciFaxFolder {
            get => _uciFaxFolder;
            set => SetAndRaise(ref _uciFaxFolder, value);
        }

        /// <summary>
        /// Maps onto the entry's GroupName; the protected setter writes directly into the wrapped
        /// entry.
        /// </summary>
        public virtual string Info {
            get => _uciFaxListEntry.GroupName;
            protected set => _uciFaxListEntry.GroupName = value;
        }

        /// <summary>
        /// Maps onto the entry's IsPartialFax flag, and the setter writes it back to the entry.
        /// </summary>
        public virtual bool IsFailed {
            get => _uciFaxListEntry.IsPartialFax;
            protected set => _uciFaxListEntry.IsPartialFax = value;
        }

        public virtual UciFaxState UciFaxState {
            // The base getter returns Ready whatever the entry holds, and the base setter discards
            // the value.
            get => UciFaxState.Ready;
            protected set { }
        }

        public virtual string? FaxFilePath { get; set; }

        public virtual int RetryCount { get; protected set; }

        public virtual DateTime LastChange { get; protected set; }

        public virtual string Id => _uciFaxListEntry.Id;

        public virtual string JabberId => _uciFaxListEntry.CallerJabberId;

        public virtual string Name => _uciFaxListEntry.Name;

        public virtual string PhoneNumber => _uciFaxListEntry.PhoneNumber;

        public virtual DateTime Timestamp => _uciFaxListEntry.Timestamp;
        public virtual DateTime StartTime => _uciFaxListEntry.StartTime;
        public virtual bool IsIncomingFax => _uciFaxListEntry.IsIncomingFax;

        /// <summary>
        /// Sets no entry and creates no subscription, so _cleanUp stays null and the base Dispose
        /// does nothing.
        /// </summary>
        protected FaxListEntryProxy() { }

        public FaxListEntryProxy(UciFaxListEntry uciFaxListEntry) {
            _uciFaxListEntry = uciFaxListEntry;
            // The event payload is ignored; the entry's current UciFaxFolder is read on each
            // notification.
            var folderRefresher = uciFaxListEntry.FolderChanged.Subscribe(_ => { UciFaxFolder = uciFaxListEntry.UciFaxFolder; });
            _cleanUp = Disposable.Create(() => {
                folderRefresher.Dispose();
            });
        }

        public virtual void Dispose() {
            _cleanUp?.Dispose();
        }
    }
}
