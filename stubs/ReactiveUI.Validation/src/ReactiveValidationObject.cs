// Stand-in for ReactiveUI.Validation's ReactiveValidationObject: a ReactiveObject with its own validation context.
using ReactiveUI.Validation.Abstractions;
using ReactiveUI.Validation.Contexts;

namespace ReactiveUI.Validation.Helpers
{
	public abstract class ReactiveValidationObject : ReactiveObject, IValidatableViewModel
	{
		public ValidationContext ValidationContext { get; } = new ValidationContext();
	}
}
