// Stand-in for ReactiveUI.WPF's ReactiveUserControl: a UserControl that carries its view model as a dependency property.
using System.Windows;
using System.Windows.Controls;

namespace ReactiveUI
{
	public class ReactiveUserControl<TViewModel> : UserControl, IViewFor<TViewModel>
		where TViewModel : class
	{
		public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
			nameof(ViewModel), typeof(TViewModel), typeof(ReactiveUserControl<TViewModel>), new PropertyMetadata(null));

		public TViewModel ViewModel
		{
			get => (TViewModel)GetValue(ViewModelProperty);
			set => SetValue(ViewModelProperty, value);
		}

		object IViewFor.ViewModel
		{
			get => ViewModel;
			set => ViewModel = (TViewModel)value;
		}
	}
}
