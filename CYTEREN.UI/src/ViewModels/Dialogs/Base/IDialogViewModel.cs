using System;
using CYTEREN.UI.Models.Dialogs;

namespace CYTEREN.UI.ViewModels.Dialogs.Base
{
    /// <summary>
    /// View model of a dialog: it is disposed when its dialog closes, and keeps its result
    /// readable after that.
    /// </summary>
    public interface IDialogViewModel : IDisposable
    {
        DialogResult? DialogResult { get; }
    }
}
