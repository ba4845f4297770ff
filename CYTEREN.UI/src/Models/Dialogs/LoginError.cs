namespace CYTEREN.UI.Models.Dialogs
{
    /// <summary>
    /// Why the last login attempt failed; None before any failure.
    /// </summary>
    public enum LoginError
    {
        None,
        User,
        ServerUnavailable,
        ServerVersionInvalid,
        Unknown
    }
}
