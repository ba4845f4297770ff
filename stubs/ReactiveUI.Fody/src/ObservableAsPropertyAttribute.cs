// Stand-in for ReactiveUI.Fody's [ObservableAsProperty]: the weaver makes the getter read the helper that ToPropertyEx stores.
using System;

namespace ReactiveUI.Fody.Helpers
{
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ObservableAsPropertyAttribute : Attribute
	{
	}
}
