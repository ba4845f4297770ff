// Stand-in for ReactiveUI.Validation's BindValidation: shows the messages of a view model property's failing rules in a view property.
using System;
using System.Linq.Expressions;
using System.Reactive.Linq;
using ReactiveUI.Validation.Abstractions;

namespace ReactiveUI.Validation.Extensions
{
	public static class ViewForExtensions
	{
		/// <summary>
		/// Follows the view's current view model; the view property gets the messages of the
		/// failing rules on <paramref name="viewModelProperty"/>, or an empty text.
		/// </summary>
		public static IDisposable BindValidation<TView, TViewModel, TViewModelProperty>(
			this TView view,
			TViewModel viewModel,
			Expression<Func<TViewModel, TViewModelProperty>> viewModelProperty,
			Expression<Func<TView, string>> viewProperty)
			where TView : class, IViewFor<TViewModel>
			where TViewModel : class, IReactiveObject, IValidatableViewModel
		{
			var propertyName = PropertyPath.Of(viewModelProperty);
			return view.WhenAnyValue(v => v.ViewModel)
				.Select(vm => vm?.ValidationContext?.ValidationText(propertyName) ?? Observable.Return(string.Empty))
				.Switch()
				.BindTo(view, viewProperty);
		}
	}
}
