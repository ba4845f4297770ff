// Stand-in for ReactiveUI.WPF's ViewModelViewHost: shows the view that the view locator finds for its view model.
using System.Windows;
using System.Windows.Controls;

namespace ReactiveUI
{
	public sealed class ViewModelViewHost : ContentControl
	{
		public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
			nameof(ViewModel), typeof(object), typeof(ViewModelViewHost),
			new PropertyMetadata(null, (host, e) => ((ViewModelViewHost)host).ShowView(e.NewValue)));

		public object ViewModel
		{
			get => GetValue(ViewModelProperty);
			set => SetValue(ViewModelProperty, value);
		}

		private void ShowView(object viewModel)
		{
			if (viewModel == null)
			{
				Content = null;
				return;
			}

			var view = ViewLocator.Current.ResolveView(viewModel);
			if (view == null)
			{
				// Without a registered view the item shows as WPF would show it by itself.
				Content = viewModel;
				return;
			}

			view.ViewModel = viewModel;
			Content = view;
		}
	}
}
