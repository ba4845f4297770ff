// Stand-in for ReactiveUI.WPF's ReactiveWindow: a Window that carries its view model as a dependency property.
using System.Windows;

namespace ReactiveUI
{
	public class ReactiveWindow<TViewModel> : Window, IViewFor<TViewModel>
		where TViewModel : class
	{
		public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
			nameof(ViewModel), typeof(TViewModel), typeof(ReactiveWindow<TViewModel>), new PropertyMetadata(null));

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
