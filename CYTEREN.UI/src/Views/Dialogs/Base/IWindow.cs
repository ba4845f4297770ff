namespace CYTEREN.UI.Views.Dialogs.Base
{
    /// <summary>
    /// A window that tells whether it is already closing.
    /// </summary>
    public interface IWindow
    {
        bool IsClosing { get; }
    }
}
