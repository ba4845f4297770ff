// Stand-in for ReactiveUI.Validation's view model extensions: ValidationRule registers a rule on a property, IsValid reports the context.
using System;
using System.Linq.Expressions;
using System.Reactive.Linq;
using ReactiveUI.Validation.Abstractions;
using ReactiveUI.Validation.Helpers;
using ReactiveUI.Validation.States;

namespace ReactiveUI.Validation.Extensions
{
	public static class ValidatableViewModelExtensions
	{
		/// <summary>The property's value is valid while <paramref name="isPropertyValid"/> holds for it.</summary>
		public static ValidationHelper ValidationRule<TViewModel, TViewModelProperty>(
			this TViewModel viewModel,
			Expression<Func<TViewModel, TViewModelProperty>> viewModelProperty,
			Func<TViewModelProperty, bool> isPropertyValid,
			string message)
			where TViewModel : IReactiveObject, IValidatableViewModel =>
			viewModel.ValidationRule(viewModelProperty, isPropertyValid, _ => message);

		/// <summary>As above, with a message made from the failing value.</summary>
		public static ValidationHelper ValidationRule<TViewModel, TViewModelProperty>(
			this TViewModel viewModel,
			Expression<Func<TViewModel, TViewModelProperty>> viewModelProperty,
			Func<TViewModelProperty, bool> isPropertyValid,
			Func<TViewModelProperty, string> message)
			where TViewModel : IReactiveObject, IValidatableViewModel =>
			viewModel.ValidationRule(viewModelProperty, viewModel.WhenAnyValue(viewModelProperty), isPropertyValid, message);

		/// <summary>The property is valid while <paramref name="viewModelObservable"/> last gave true.</summary>
		public static ValidationHelper ValidationRule<TViewModel, TViewModelProperty>(
			this TViewModel viewModel,
			Expression<Func<TViewModel, TViewModelProperty>> viewModelProperty,
			IObservable<bool> viewModelObservable,
			string message)
			where TViewModel : IReactiveObject, IValidatableViewModel =>
			viewModel.ValidationRule(viewModelProperty, viewModelObservable, valid => valid, _ => message);

		/// <summary>
		/// The property is valid while <paramref name="isValid"/> holds for the last value of
		/// <paramref name="viewModelObservable"/>; the message is made from that value.
		/// </summary>
		public static ValidationHelper ValidationRule<TViewModel, TViewModelProperty, TValue>(
			this TViewModel viewModel,
			Expression<Func<TViewModel, TViewModelProperty>> viewModelProperty,
			IObservable<TValue> viewModelObservable,
			Func<TValue, bool> isValid,
			Func<TValue, string> message)
			where TViewModel : IReactiveObject, IValidatableViewModel
		{
			if (viewModel == null)
				throw new ArgumentNullException(nameof(viewModel));
			var states = viewModelObservable.Select(value =>
				isValid(value) ? ValidationState.Valid : new ValidationState(false, message(value)));
			return new ValidationHelper(viewModel.ValidationContext, PropertyPath.Of(viewModelProperty), states);
		}

		/// <summary>True while every rule of the view model holds.</summary>
		public static IObservable<bool> IsValid<TViewModel>(this TViewModel viewModel)
			where TViewModel : IReactiveObject, IValidatableViewModel =>
			viewModel.ValidationContext.Valid;
	}
}
