// Stand-in for the IKVM runtime: ikvm.lang.
namespace ikvm.lang
{
	/// <summary>Converted files import ikvm.lang but use none of its types; this keeps the namespace in place.</summary>
	internal static class NamespaceAnchor
	{
	}
}
