/*
 * Declares the dialog operations as generic methods whose type argument must be a class
 * implementing IDialogViewModel, each taking an optional IDialogOwner. A dialog is opened either
 * from its type alone or from a given instance. Open, TryOpen and OpenAsync return no result,
 * while OpenDialog and OpenDialogAsync return a DialogResult.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.ViewModels.Dialogs.Base;

namespace CYTEREN.UI.Services.Interfaces
{
    /// <summary>
    /// Opens, reactivates, hides and closes the dialog windows of the view models, and shows the
    /// file and folder pickers.
    /// </summary>
    public interface IDialogService
    {
        /// <summary>
        /// No instance is passed here, so the implementation must come by the view model from the
        /// type argument alone.
        /// </summary>
        void Open<TViewModel>(IDialogOwner dialogOwner = null) where TViewModel : class, IDialogViewModel;

        void Open<TViewModel>(TViewModel viewModel, IDialogOwner dialogOwner = null) where TViewModel : class, IDialogViewModel;

        /// <summary>
        /// Unlike Open, the TryOpen overloads take a replaceViewModel flag, which defaults to true.
        /// </summary>
        void TryOpen<TViewModel>(bool replaceViewModel = true, IDialogOwner dialogOwner = null) where TViewModel : class, IDialogViewModel;

        void TryOpen<TViewModel>(TViewModel viewModel, bool replaceViewModel = true, IDialogOwner dialogOwner = null) where TViewModel : class, IDialogViewModel;

        Task OpenAsync<TViewModel>(IDialogOwner dialogOwner = null) where TViewModel : class, IDialogViewModel;

        DialogResult OpenDialog<TViewModel>(TViewModel viewModel, IDialogOwner dialogOwner = null) where TViewModel : class, IDialogViewModel;

        /// <summary>
        /// Only the two async dialog overloads take disposeManually, which defaults to false.
        /// </summary>
        Task<DialogResult> OpenDialogAsync<TViewModel>(IDialogOwner dialogOwner = null, bool disposeManually = false) where TViewModel : class, IDialogViewModel;

        Task<DialogResult> OpenDialogAsync<TViewModel>(TViewModel viewModel, IDialogOwner dialogOwner = null, bool disposeManually = false) where TViewModel : class, IDialogViewModel;

        Task OpenSettingsDialogAsync(SettingsCategory settingsCategory, SettingsSection? settingsSection = null);

        /// <summary>
        /// Both path pickers default maxFileSize to -1. The single-file picker returns a
        /// non-nullable string, the multi-file one a nullable list.
        /// </summary>
        Task<string> GetFilePathDialog(string initialDirectory, string filter, int maxFileSize = -1);

        Task<List<string>?> GetFilePathsDialog(string initialDirectory, string filter, int maxFileSize = -1);

        Task<string> GetFolderPathDialog();

        /// <summary>
        /// Hide and Dispose take no instance, so a dialog is addressed by its view model type
        /// alone.
        /// </summary>
        void Hide<TViewModel>();

        void Dispose<TViewModel>();
    }
}
