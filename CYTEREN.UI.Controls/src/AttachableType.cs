namespace CYTEREN.UI.Controls;

/// <summary>
/// How a widget may be placed on a workspace. The grid reads NotAttachable (no move or resize) and
/// OnceAttachable (the palette entry is marked in use while placed); the setup views read
/// SingleInstance (never detached), Column (not offered in the palette) and SideArea (no hover
/// highlight). The other values are those the widgets declare; Singleton and
/// SingleInstanceWorkspaceFrameContent are other names of OnceAttachable.
/// </summary>
public enum AttachableType
{
    NotAttachable,
    OnceAttachable,
    SingleInstance,
    Column,
    SideArea,
    Normal,
    Default,
    Static,
    WorkspaceFrame,
    SinglePage,
    FreeFloating,
    Mandatory,
    Content,
    Widget,

    SingleInstanceWorkspaceFrameContent = OnceAttachable,
    Singleton = OnceAttachable
}
