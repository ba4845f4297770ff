// Stand-in for ReactiveUI.Validation's validation state: whether one rule holds, and its message when it does not.
namespace ReactiveUI.Validation.States
{
	public sealed class ValidationState
	{
		public static readonly ValidationState Valid = new ValidationState(true, string.Empty);

		public ValidationState(bool isValid, string text)
		{
			IsValid = isValid;
			Text = text ?? string.Empty;
		}

		public bool IsValid { get; }

		public string Text { get; }
	}
}
