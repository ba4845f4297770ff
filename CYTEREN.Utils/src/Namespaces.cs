// Callers import namespaces that hold no type they use. A namespace exists for another assembly only
// through a type in it, so each holds this one empty class; the comment names the importer.

// 009: Services/DialogService.cs
namespace CYTEREN.Utils.Arrays
{
    internal static class NamespaceHolder
    {
    }
}

// 009: ViewModels/Widgets/Chat/ChatViewModel.cs
namespace CYTEREN.Utils.Various
{
    internal static class NamespaceHolder
    {
    }
}
