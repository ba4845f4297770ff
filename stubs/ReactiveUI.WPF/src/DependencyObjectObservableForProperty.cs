// Stand-in for ReactiveUI.WPF's observer of dependency properties, so WhenAnyValue and Bind see changes of WPF properties.
using System;
using System.ComponentModel;
using Expression = System.Linq.Expressions.Expression;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reflection;
using System.Windows;

namespace ReactiveUI
{
	internal sealed class DependencyObjectObservableForProperty : ICreatesObservableForProperty
	{
		public int GetAffinityForObject(Type type, string propertyName, bool beforeChanged = false)
		{
			// A dependency property reports only after the change.
			if (beforeChanged || !typeof(DependencyObject).IsAssignableFrom(type))
				return 0;
			return FindDependencyProperty(type, propertyName) != null ? 4 : 0;
		}

		public IObservable<IObservedChange<object, object>> GetNotificationForProperty(
			object sender, Expression expression, string propertyName, bool beforeChanged = false, bool suppressWarnings = false)
		{
			if (sender is not DependencyObject)
				throw new ArgumentException("The sender must be a DependencyObject.", nameof(sender));
			// The suppressWarnings argument is ignored in this stub, which never logs; ReactiveUI
			// logs an error for a missing dependency property unless suppressWarnings is set.
			var property = FindDependencyProperty(sender.GetType(), propertyName)
				?? throw new ArgumentException($"{sender.GetType()} has no dependency property {propertyName}.", nameof(propertyName));
			var descriptor = DependencyPropertyDescriptor.FromProperty(property, sender.GetType());

			return Observable.Create<IObservedChange<object, object>>(observer =>
			{
				EventHandler handler = (_, _) => observer.OnNext(new ObservedChange<object, object>(sender, expression, null));
				descriptor.AddValueChanged(sender, handler);
				return Disposable.Create(() => descriptor.RemoveValueChanged(sender, handler));
			});
		}

		private static DependencyProperty FindDependencyProperty(Type type, string propertyName) =>
			type.GetField(propertyName + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
				?.GetValue(null) as DependencyProperty;
	}
}
