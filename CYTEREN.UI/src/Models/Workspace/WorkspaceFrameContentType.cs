namespace CYTEREN.UI.Models.Workspace;

/// <summary>
/// Which widget a frame shows; it is saved with the frame, so values keep their numbers.
/// </summary>
public enum WorkspaceFrameContentType
{
    None,
    Favorites,
    FunctionKeys,
    CallList,
    Chat,
    Neon,
    AddressBook,
    Groups,
    AlwaysRedirects,
    Conferences,
    FmcPhones,
    VoiceList,
    FaxList,
    Queue,
    Modules,
    DoorCamera,
    CustomPage,
    WebViewUrl
}
