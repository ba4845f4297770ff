using System.Windows;

namespace CYTEREN.UI.Models.Dialogs
{
    /// <summary>
    /// A window that owns the dialogs it opens; they are centered on it.
    /// </summary>
    public interface IDialogOwner
    {
        Window Window { get; }
    }
}
