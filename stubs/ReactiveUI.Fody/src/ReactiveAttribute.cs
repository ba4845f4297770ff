// Stand-in for ReactiveUI.Fody's [Reactive]: the weaver makes the auto-property's setter raise the change notification.
using System;

namespace ReactiveUI.Fody.Helpers
{
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ReactiveAttribute : Attribute
	{
	}
}
