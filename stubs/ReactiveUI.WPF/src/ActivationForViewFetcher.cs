// Stand-in for ReactiveUI.WPF's activation fetcher: a FrameworkElement is active while it is loaded (a window until it closes).
using System;
using System.Reactive.Linq;
using System.Windows;

namespace ReactiveUI
{
	internal sealed class ActivationForViewFetcher : IActivationForViewFetcher
	{
		public int GetAffinityForView(Type view) => typeof(FrameworkElement).IsAssignableFrom(view) ? 10 : 0;

		public IObservable<bool> GetActivationForView(IActivatableView view)
		{
			if (view is not FrameworkElement element)
				return Observable.Empty<bool>();

			var loaded = Observable.FromEvent<RoutedEventHandler, bool>(
				handler => (_, _) => handler(true), h => element.Loaded += h, h => element.Loaded -= h);
			var unloaded = Observable.FromEvent<RoutedEventHandler, bool>(
				handler => (_, _) => handler(false), h => element.Unloaded += h, h => element.Unloaded -= h);
			// Only Loaded, Unloaded and a window's Closed count here; ReactiveUI's own fetcher
			// also follows IsHitTestVisible changes.
			var changes = loaded.Merge(unloaded);
			if (element is Window window)
			{
				changes = changes.Merge(Observable.FromEvent<EventHandler, bool>(
					handler => (_, _) => handler(false), h => window.Closed += h, h => window.Closed -= h));
			}

			return Observable.Defer(() => Observable.Return(element.IsLoaded))
				.Concat(changes)
				.DistinctUntilChanged();
		}
	}
}
