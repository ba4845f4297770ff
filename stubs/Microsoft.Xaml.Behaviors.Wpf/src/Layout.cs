// Stand-in for the Microsoft.Xaml.Behaviors.Layout namespace, which a view model imports without using a type from it.
namespace Microsoft.Xaml.Behaviors.Layout
{
    internal static class NamespaceHolder
    {
    }
}
