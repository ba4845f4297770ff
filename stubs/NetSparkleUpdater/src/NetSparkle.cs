// Stand-in for the older NetSparkle package's namespace, which a file of the domain still imports; nothing in it is used.
namespace NetSparkle
{
    internal static class NamespaceHolder
    {
    }
}
