// Stand-in for ReactiveUI.Validation's ValidationContext: holds the rules of a view model and reports whether all of them hold.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using ReactiveUI.Validation.Helpers;

namespace ReactiveUI.Validation.Contexts
{
	public class ValidationContext : IDisposable
	{
		private readonly object _gate = new object();
		private readonly List<ValidationHelper> _rules = new List<ValidationHelper>();
		private readonly Subject<Unit> _changed = new Subject<Unit>();
		private bool _disposed;

		/// <summary>
		/// True while every rule holds; emits the current value on subscription and then each change.
		/// </summary>
		public IObservable<bool> Valid =>
			_changed.StartWith(Unit.Default).Select(_ => IsValid()).DistinctUntilChanged();

		/// <summary>
		/// The messages of the failing rules of one property, one a line; empty while they all hold.
		/// </summary>
		internal IObservable<string> ValidationText(string propertyName) =>
			_changed.StartWith(Unit.Default).Select(_ => Text(propertyName)).DistinctUntilChanged();

		internal void Add(ValidationHelper rule)
		{
			lock (_gate)
			{
				if (_disposed)
					throw new ObjectDisposedException(nameof(ValidationContext));
				_rules.Add(rule);
			}
			OnRuleChanged();
		}

		internal void Remove(ValidationHelper rule)
		{
			lock (_gate)
			{
				if (_disposed || !_rules.Remove(rule))
					return;
			}
			OnRuleChanged();
		}

		internal void OnRuleChanged()
		{
			if (!_disposed)
				_changed.OnNext(Unit.Default);
		}

		private bool IsValid()
		{
			lock (_gate)
				return _rules.All(rule => rule.State.IsValid);
		}

		/// <summary>Each change of a rule's state or of the set of rules.</summary>
		internal IObservable<Unit> Changed => _changed;

		internal string[] PropertyNames()
		{
			lock (_gate)
				return _rules.Select(rule => rule.PropertyName).Distinct().ToArray();
		}

		/// <summary>
		/// The messages of the failing rules of one property, or of all properties for a null or
		/// empty name.
		/// </summary>
		internal string[] Errors(string? propertyName)
		{
			lock (_gate)
			{
				return _rules
					.Where(rule => (string.IsNullOrEmpty(propertyName) || rule.PropertyName == propertyName) && !rule.State.IsValid)
					.Select(rule => rule.State.Text)
					.ToArray();
			}
		}

		private string Text(string propertyName)
		{
			lock (_gate)
			{
				return string.Join(Environment.NewLine, _rules
					.Where(rule => rule.PropertyName == propertyName && !rule.State.IsValid)
					.Select(rule => rule.State.Text));
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			ValidationHelper[] rules;
			lock (_gate)
			{
				if (_disposed)
					return;
				_disposed = true;
				rules = _rules.ToArray();
				_rules.Clear();
			}
			if (!disposing)
				return;
			foreach (var rule in rules)
				rule.Dispose();
			_changed.OnCompleted();
			_changed.Dispose();
		}
	}
}
