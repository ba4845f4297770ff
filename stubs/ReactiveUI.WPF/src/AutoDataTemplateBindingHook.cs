// Stand-in for ReactiveUI.WPF's binding hook: an ItemsControl bound to view models without a template shows each item's view.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace ReactiveUI
{
	internal sealed class AutoDataTemplateBindingHook : IPropertyBindingHook
	{
		private static readonly Lazy<DataTemplate> ViewModelTemplate = new(() =>
		{
			var host = new FrameworkElementFactory(typeof(ViewModelViewHost));
			host.SetBinding(ViewModelViewHost.ViewModelProperty, new Binding { Mode = BindingMode.OneWay });
			host.SetValue(Control.HorizontalContentAlignmentProperty, HorizontalAlignment.Stretch);
			host.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Stretch);
			host.SetValue(Control.IsTabStopProperty, false);
			var template = new DataTemplate { VisualTree = host };
			template.Seal();
			return template;
		});

		public bool ExecuteHook(
			object source,
			object target,
			Func<IObservedChange<object, object>[]> getCurrentViewModelProperties,
			Func<IObservedChange<object, object>[]> getCurrentViewProperties,
			BindingDirection direction)
		{
			var viewProperty = getCurrentViewProperties().LastOrDefault();
			if (viewProperty?.Sender is ItemsControl itemsControl
				&& (viewProperty.Expression as MemberExpression)?.Member.Name == nameof(ItemsControl.ItemsSource)
				&& itemsControl.ItemTemplate == null
				&& itemsControl.ItemTemplateSelector == null
				&& string.IsNullOrEmpty(itemsControl.DisplayMemberPath))
			{
				itemsControl.ItemTemplate = ViewModelTemplate.Value;
			}

			// The hook only adds a template; it never vetoes the binding.
			return true;
		}
	}
}
