namespace CYTEREN.UI.Models.Dialogs
{
    /// <summary>
    /// How a dialog was left: None while it has no result, Primary for submit, Secondary for
    /// cancel, Close for closing without a choice.
    /// </summary>
    public enum DialogResult
    {
        None,
        Primary,
        Secondary,
        Close
    }
}
