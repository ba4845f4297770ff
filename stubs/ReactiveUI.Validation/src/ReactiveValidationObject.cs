// Stand-in for ReactiveUI.Validation's ReactiveValidationObject: a ReactiveObject with its own validation context, whose rules' messages it reports through INotifyDataErrorInfo.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using ReactiveUI.Validation.Abstractions;
using ReactiveUI.Validation.Contexts;

namespace ReactiveUI.Validation.Helpers
{
	public abstract class ReactiveValidationObject : ReactiveObject, IValidatableViewModel, INotifyDataErrorInfo
	{
		private readonly HashSet<string> _propertyNames = new HashSet<string>();

		/// <summary>
		/// Each change of a rule raises ErrorsChanged for every property that has or had a rule.
		/// </summary>
		protected ReactiveValidationObject()
		{
			ValidationContext.Changed.Subscribe(_ =>
			{
				string[] propertyNames;
				lock (_propertyNames)
				{
					_propertyNames.UnionWith(ValidationContext.PropertyNames());
					propertyNames = new string[_propertyNames.Count];
					_propertyNames.CopyTo(propertyNames);
				}
				foreach (var propertyName in propertyNames)
					ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
			});
		}

		public ValidationContext ValidationContext { get; } = new ValidationContext();

		public bool HasErrors => ValidationContext.Errors(null).Length > 0;

		public event EventHandler<DataErrorsChangedEventArgs>? ErrorsChanged;

		/// <summary>The messages of the property's failing rules; all of them for a null or empty name.</summary>
		public IEnumerable GetErrors(string? propertyName) => ValidationContext.Errors(propertyName);
	}
}
