/*
 * Names the actions that TrackingUtils.TrackEvent takes and logs by member name, so renaming a
 * member changes the logged text; the members have implicit values from zero, so inserting one
 * renumbers those after it.
 */
namespace CYTEREN;

/// <summary>
/// The user actions that are counted for the usage statistics.
/// </summary>
public enum TrackedEvent
{
    AppStarting,
    ButtonClicked,
    CallAction,
    CallFromFocusArea,
    CallOutgoingStarted,
    CallStarted,
    Chat,
    ChatAttachmentSent,
    ChatStatus,
    ConferenceAdd,
    CountWorkspaces,
    DeleteWorkspace,
    InitiatePhoneCallFromList,
    MakeCall,
    MakePhoneCall,
    NewTemporaryMultiUserChat,
    OnchatWindowSent,
    OpenWorkspaceSetupEdit,
    OpenWorkspaceSetupNew,
    PhoneCallVoiceMail,
    PlaceACallFromWorkspace,
    PlaceCallOnDemand,
    PlacedCall,
    Settings,
    ShowSettings,
    TabChanged
}
