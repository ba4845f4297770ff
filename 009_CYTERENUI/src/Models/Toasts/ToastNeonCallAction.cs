namespace CYTEREN.UI.Models.Toasts;

/// <summary>
/// The answer chosen on a meeting invite toast; None rejects the invite, the others accept it and
/// are passed to the meeting web view by name.
/// </summary>
public enum ToastNeonCallAction
{
    None,
    Audio,
    Video
}
