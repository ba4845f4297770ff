// Stand-in for ReactiveUI.Validation's ValidationHelper: one registered rule; disposing it takes the rule out of its context.
using System;
using ReactiveUI.Validation.Contexts;
using ReactiveUI.Validation.States;

namespace ReactiveUI.Validation.Helpers
{
	public class ValidationHelper : IDisposable
	{
		private readonly ValidationContext _context;
		private readonly IDisposable _subscription;
		private volatile ValidationState _state = ValidationState.Valid;

		internal ValidationHelper(ValidationContext context, string propertyName, IObservable<ValidationState> states)
		{
			_context = context;
			PropertyName = propertyName;
			context.Add(this);
			_subscription = states.Subscribe(state =>
			{
				_state = state;
				_context.OnRuleChanged();
			});
		}

		internal string PropertyName { get; }

		/// <summary>The rule counts as holding until its source gives a first value.</summary>
		internal ValidationState State => _state;

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposing)
				return;
			_subscription?.Dispose();
			_context.Remove(this);
		}
	}
}
