// Stand-in for ReactiveUI.WPF's platform registrations, which the ReactiveUI core finds by the name ReactiveUI.Wpf.Registrations.
using System;
using System.Reactive.Concurrency;
using System.Windows;
using System.Windows.Threading;
using Splat;

namespace ReactiveUI.Wpf
{
	public class Registrations : IWantsToRegisterStuff
	{
		public void Register(Action<Func<object>, Type> registerFunction)
		{
			registerFunction(() => new ActivationForViewFetcher(), typeof(IActivationForViewFetcher));
			registerFunction(() => new DependencyObjectObservableForProperty(), typeof(ICreatesObservableForProperty));
			registerFunction(() => new AutoDataTemplateBindingHook(), typeof(IPropertyBindingHook));
			registerFunction(() => new BooleanToVisibilityTypeConverter(), typeof(IBindingTypeConverter));

			// Unit test runners keep the core's own schedulers: nothing pumps a dispatcher there.
			if (ModeDetector.InUnitTestRunner())
				return;

			// Until the application and its dispatcher exist, work runs at once (see
			// WaitForDispatcherScheduler); after that it is posted to the UI thread.
			RxApp.MainThreadScheduler = new WaitForDispatcherScheduler(() =>
			{
				var dispatcher = Application.Current?.Dispatcher
					?? throw new InvalidOperationException("No WPF application yet.");
				return new SynchronizationContextScheduler(new DispatcherSynchronizationContext(dispatcher));
			});
			RxApp.TaskpoolScheduler = TaskPoolScheduler.Default;
		}
	}
}
