namespace CYTEREN.UI.Models.Toasts;

/// <summary>
/// The answer to a meeting invite toast: None rejects the invite, Accept joins the meeting; the
/// meeting web view gets the name of the answer.
/// </summary>
public enum ToastNeonCallAction
{
    None,
    Accept
}
