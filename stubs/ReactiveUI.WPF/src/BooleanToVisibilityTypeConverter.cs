// Stand-in for ReactiveUI.WPF's BooleanToVisibilityTypeConverter: binds a bool to Visibility (true Visible, false Collapsed).
using System;
using System.Windows;

namespace ReactiveUI
{
	public class BooleanToVisibilityTypeConverter : IBindingTypeConverter
	{
		public int GetAffinityForObjects(Type fromType, Type toType) =>
			fromType == typeof(bool) && toType == typeof(Visibility) ? 10 : 0;

		public bool TryConvert(object from, Type toType, object conversionHint, out object result)
		{
			if (from is bool visible && toType == typeof(Visibility))
			{
				result = visible ? Visibility.Visible : Visibility.Collapsed;
				return true;
			}

			result = null;
			return false;
		}
	}
}
