// Stand-in for ReactiveUI.Validation's IValidatableViewModel: a view model that holds a validation context.
using ReactiveUI.Validation.Contexts;

namespace ReactiveUI.Validation.Abstractions
{
	public interface IValidatableViewModel
	{
		ValidationContext ValidationContext { get; }
	}
}
