/*
 * Keeps a live, bindable list of redial entries for the quick search. Each call-list entry from
 * the service becomes a CallListEntryProxy and then a RedialViewModel, and the list is updated on
 * the UI scheduler. One subscription drives this pipeline, and disposing it ends the updates.
 */
using System;
using System.Collections.ObjectModel;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using DynamicData;
using ReactiveUI;
using Splat;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Proxies;

namespace CYTEREN.UI.ViewModels
{
    public class QuickSearchRedialsViewModel : DisposableReactiveObject
    {
        private bool _disposed;

        private readonly IDisposable _redialsSubscribe;

        private readonly ReadOnlyObservableCollection<RedialViewModel> _redials;

        public ReadOnlyObservableCollection<RedialViewModel> Redials => _redials;

        public QuickSearchRedialsViewModel(ICallListService callListService = null, IScheduler scheduler = null)
        {
            // If the locator has no ICallListService either, the whole chain below is skipped,
            // leaving both the subscription and Redials null.
            callListService ??= Locator.Current.GetService<ICallListService>();

            // Bind's 25 is DynamicData's reset threshold: a change set bigger than that resets the
            // collection instead of replaying each change. DisposeMany disposes each
            // RedialViewModel when it leaves the list or when the subscription ends.
            _redialsSubscribe = callListService?
                .ConnectRedials()
                .Transform(uciCallListEntry => new CallListEntryProxy(uciCallListEntry))
                .Transform(callListEntryProxy => new RedialViewModel(callListEntryProxy))
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .Bind(out _redials, 25)
                .DisposeMany()
                .Subscribe();
        }

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _redialsSubscribe?.Dispose();
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }
    }
}
