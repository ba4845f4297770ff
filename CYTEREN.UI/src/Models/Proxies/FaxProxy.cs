/*
 * Wraps a fax for binding. Id, FaxNumber and Timestamp read through to the fax, while State is
 * held locally and refreshed from the fax's StateChanged stream until Dispose releases that
 * subscription.
 */
using System;
using System.Reactive.Disposables;
using DynamicData.Binding;
using CYTEREN.Domain.Models.Uci.Lists;

namespace CYTEREN.UI.Models.Proxies {
    public class FaxProxy : AbstractNotifyPropertyChanged, IDisposable {
        readonly IDisposable? _cleanUp;
        readonly UciFax _uciFax;
        UciFaxState _uciFaxState;

        public UciFaxState State {
            get => _uciFaxState;
            set => SetAndRaise(ref _uciFaxState, value);
        }

        public string Id => _uciFax.Id;

        /// <summary>
        /// Exposes the fax's CalledNumber.
        /// </summary>
        public string FaxNumber => _uciFax.CalledNumber;

        public DateTime Timestamp => _uciFax.Timestamp;
        
        public FaxProxy(UciFax uciFax) {
            _uciFax = uciFax;
            // Re-reads the fax's State on each notification, ignoring the payload.
            var folderRefresher = uciFax.StateChanged.Subscribe(_ => { State = uciFax.State; });
            _cleanUp = Disposable.Create(() => {
                folderRefresher.Dispose();
            });
        }
        
        public void Dispose() {
            _cleanUp?.Dispose();
        }
    }
}
