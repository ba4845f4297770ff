/*
 * A ReactiveUI property-observation fallback. It reports affinity 1 for every type and property,
 * so any resolver with a higher affinity is chosen first.
 */
using System;
using System.Linq.Expressions;
using System.Reactive.Linq;
using ReactiveUI;
using Splat;

namespace CYTEREN.UI.Helper;

public class CustomPropertyResolver : ICreatesObservableForProperty, IEnableLogger// https://github.com/reactiveui/splat/issues/70
{
    public int GetAffinityForObject(Type type, string propertyName, bool beforeChanged = false)
    {
        return 1;
    }

    public IObservable<IObservedChange<object, object>> GetNotificationForProperty(object? sender, Expression expression, string propertyName, bool beforeChanged = false, bool suppressWarnings = false)
    {
        // Emits a single change with a null value on the main-thread scheduler and then never
        // completes, so observers get only that initial notification.
        return Observable.Return(new ObservedChange<object, object>(sender!, expression, null), RxApp.MainThreadScheduler).Concat(Observable.Never<IObservedChange<object, object>>());
    }
}
