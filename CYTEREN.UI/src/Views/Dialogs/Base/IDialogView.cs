using System.Windows;
using ReactiveUI;

namespace CYTEREN.UI.Views.Dialogs.Base
{
    /// <summary>
    /// The window of a dialog, as the dialog service drives it.
    /// </summary>
    public interface IDialogView : IViewFor
    {
        Window Owner { get; set; }

        WindowState WindowState { get; set; }

        WindowStartupLocation WindowStartupLocation { get; set; }

        void Show();

        bool? ShowDialog();

        void Close();

        void Hide();
    }
}
