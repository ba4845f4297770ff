// Stand-in for ReactiveUI.Fody's ToPropertyEx: builds the ObservableAsPropertyHelper and stores it in the field the weaver adds.
using System;
using System.Linq.Expressions;
using System.Reactive.Concurrency;
using System.Reflection;

namespace ReactiveUI.Fody.Helpers
{
	public static class ObservableAsPropertyExtensions
	{
		/// <summary>
		/// Name of the helper field that the weaver adds beside each [ObservableAsProperty]
		/// property; the woven getter returns that helper's Value.
		/// </summary>
		private static string HelperFieldName(string propertyName) => "$" + propertyName;

		public static ObservableAsPropertyHelper<TRet> ToPropertyEx<TObj, TRet>(
			this IObservable<TRet> item,
			TObj source,
			Expression<Func<TObj, TRet>> property,
			bool deferSubscription = false,
			IScheduler scheduler = null)
			where TObj : class, IReactiveObject
		{
			if (source == null)
				throw new ArgumentNullException(nameof(source));

			if (property.Body is not MemberExpression { Member: PropertyInfo propertyInfo })
				throw new ArgumentException("The expression must name a property of the source.", nameof(property));

			FieldInfo field = propertyInfo.DeclaringType!.GetField(
				HelperFieldName(propertyInfo.Name), BindingFlags.Instance | BindingFlags.NonPublic);
			if (field == null)
				throw new InvalidOperationException(
					$"{propertyInfo.DeclaringType}.{propertyInfo.Name} has no woven helper field: mark it [ObservableAsProperty] and run the ReactiveUI Fody weaver on its assembly.");

			// The helper is stored before it subscribes, so a change notification raised by the
			// first value already finds it behind the getter.
			var helper = item.ToProperty(source, property, deferSubscription: true, scheduler);
			field.SetValue(source, helper);
			if (!deferSubscription)
				_ = helper.Value;
			return helper;
		}
	}
}
