using System.Windows;

namespace CYTEREN.UI.Views.Dialogs.Base
{
    /// <summary>
    /// A dialog that places itself next to its owner instead of being centered.
    /// </summary>
    public interface IRepositionableDialogView : IDialogView
    {
        void Reposition(Window? owner = null);
    }
}
