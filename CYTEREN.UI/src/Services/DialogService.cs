/*
 * Opens WPF dialog windows for view models, resolving each view through ViewLocatorEx or
 * ReactiveUI's ViewLocator and doing all window work on the dispatcher via DispatcherHelper.
 * Modeless dialogs opened through Open, TryOpen and OpenAsync are stored in two dictionaries keyed
 * by the view-model type, so each type has one cached window that can later be replaced,
 * reactivated, hidden or disposed. Modal dialogs from OpenDialog and OpenDialogAsync are never
 * cached, and they return the view model's DialogResult after the window closes. Every opening
 * path resolves a view, sets its owner and startup position, and then shows it. The same service
 * also wraps the standard file and folder pickers and can apply a file-size limit.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Win32;
using NLog;
using ReactiveUI;
using Splat;
using CYTEREN.UI.Controls;
using CYTEREN.UI.Helper;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.Base;
using CYTEREN.UI.Views.Dialogs.Base;
using SolvaRia.Utils.Utils;
using CYTEREN.UI.ViewModels.Dialogs.Settings;
using CYTEREN.Utils;
using CYTEREN.Utils.Arrays;
using Window = System.Windows.Window;

namespace CYTEREN.UI.Services
{
    public partial class DialogService : IDialogService
    {
        /// <summary>
        /// Used only to log exceptions raised while closing cached views and disposing cached view
        /// models.
        /// </summary>
        private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();
        /// <summary>
        /// Keyed by the generic type argument, not the runtime type of the view model.
        /// Dictionary.Add throws on a second entry for the same key, so an entry must be removed
        /// before that type is added again.
        /// </summary>
        private readonly Dictionary<Type, IDialogViewModel> _cachedViewModels;
        /// <summary>
        /// Holds the same keys as _cachedViewModels; Dispose removes a type from both.
        /// </summary>
        private readonly Dictionary<Type, IDialogView> _cachedViews;

        public DialogService()
        {
            _cachedViewModels = new Dictionary<Type, IDialogViewModel>();
            _cachedViews = new Dictionary<Type, IDialogView>();
        }

        /// <summary>
        /// Resolves the view model from the Splat locator. If nothing is registered, the overload
        /// below receives null and returns after closing any existing instance.
        /// </summary>
        public void Open<TViewModel>(IDialogOwner dialogOwner = null) where TViewModel : class, IDialogViewModel
        {
            var viewModel = GetViewModel<TViewModel>();
            Open(viewModel, dialogOwner);
        }

        /// <summary>
        /// Any open dialog of this type is closed and disposed first, so calling Open twice gives a
        /// fresh window rather than the old one. A null view model or a view that cannot be
        /// resolved leaves nothing open.
        /// </summary>
        public void Open<TViewModel>(TViewModel viewModel, IDialogOwner dialogOwner = null) where TViewModel : class, IDialogViewModel
        {
            if (IsExisting<TViewModel>())
            {
                Dispose<TViewModel>();
            }                
            
            if (viewModel is null)
            {
                return;
            }
            
            var view = GetView(viewModel);
            
            if (view is null)
            {
                return;
            }

            // Both caches are filled before the window is shown, so Hide and Dispose can find it
            // while it is displayed.
            _cachedViewModels.Add(typeof(TViewModel), viewModel);
            _cachedViews.Add(typeof(TViewModel), view);
            SetStartupLocation(view, dialogOwner);
            Show(view);
        }

        public void TryOpen<TViewModel>(bool replaceViewModel, IDialogOwner dialogOwner = null) where TViewModel : class, IDialogViewModel
        {
            var viewModel = GetViewModel<TViewModel>();
            TryOpen(viewModel, replaceViewModel, dialogOwner);
        }

        /// <summary>
        /// Unlike Open, this brings an existing window of this type forward. With replaceViewModel
        /// true, the passed view model is swapped into that window and the old one is disposed;
        /// otherwise the passed view model is ignored.
        /// </summary>
        public void TryOpen<TViewModel>(TViewModel viewModel, bool replaceViewModel, IDialogOwner dialogOwner = null) where TViewModel : class, IDialogViewModel
        {
            if (IsExisting<TViewModel>())
            {
                // The default of a class type is null, which tells ActivateExisting to keep the
                // current view model.
                var actualViewModel = replaceViewModel ? viewModel : default;
                if (ActivateExisting(actualViewModel))
                    return;
            }

            if (viewModel is null)
            {
                return;
            }
            
            var view = GetView(viewModel);

            if (view is null)
            {
                return;
            }

            _cachedViewModels.Add(typeof(TViewModel), viewModel);
            _cachedViews.Add(typeof(TViewModel), view);
            SetStartupLocation(view, dialogOwner);
            Show(view);
        }

        /// <summary>
        /// Reuses an existing window without replacing its view model, and queries the locator only
        /// when no window of this type is cached.
        /// </summary>
        public async Task OpenAsync<TViewModel>(IDialogOwner dialogOwner = null) where TViewModel : class, IDialogViewModel
        {
            if(IsExisting<TViewModel>())
            {
                if(ActivateExisting(default(TViewModel)))
                    return;
            }

            var viewModel = GetViewModel<TViewModel>();

            if (viewModel is null)
            {
                return;
            }

            var view = await GetViewAsync(viewModel);

            if (view is null)
            {
                return;
            }

            _cachedViewModels.Add(typeof(TViewModel), viewModel);
            _cachedViews.Add(typeof(TViewModel), view);
            SetStartupLocation(view, dialogOwner);
            await ShowAsync(view);
        }

        /// <summary>
        /// Modal and uncached: the window never enters the caches, so Hide and Dispose do not see
        /// it. Returns Close when there is nothing to show.
        /// </summary>
        public DialogResult OpenDialog<TViewModel>(TViewModel viewModel, IDialogOwner dialogOwner = null) where TViewModel : class, IDialogViewModel
        {
            if (viewModel is null)
            {
                return DialogResult.Close;
            }

            var view = GetView(viewModel);

            if (view is null)
            {
                return DialogResult.Close;
            }

            SetStartupLocation(view, dialogOwner);
            // Blocks until the window closes, so the view model is disposed only afterwards, and
            // its result is read after disposal.
            ShowDialog(view);
            viewModel.Dispose();
            // A null DialogResult yields the enum's default value.
            return viewModel.DialogResult.GetValueOrDefault();
        }

        /// <summary>
        /// With disposeManually true, the view model is not disposed after the dialog closes, and
        /// the caller then owns its disposal.
        /// </summary>
        public async Task<DialogResult> OpenDialogAsync<TViewModel>(IDialogOwner dialogOwner = null, bool disposeManually = false) where TViewModel : class, IDialogViewModel
        {
            var viewModel = GetViewModel<TViewModel>();
            return await OpenDialogAsync(viewModel, dialogOwner, disposeManually);
        }

        public async Task<DialogResult> OpenDialogAsync<TViewModel>(TViewModel viewModel, IDialogOwner dialogOwner = null, bool disposeManually = false) where TViewModel : class, IDialogViewModel
        {
            if (viewModel is null)
            {
                return DialogResult.Close;
            }

            var view = await GetViewAsync(viewModel);

            if (view is null)
            {
                return DialogResult.Close;
            }

            SetStartupLocation(view, dialogOwner);
            await ShowDialogAsync(view);
            if (disposeManually == false)
            {
                viewModel.Dispose();
            }
            return viewModel.DialogResult.GetValueOrDefault();
        }

        /// <summary>
        /// Builds a new settings view model on each call, so it goes through the uncached modal
        /// path and is disposed when the dialog closes.
        /// </summary>
        public async Task OpenSettingsDialogAsync(SettingsCategory settingsCategory, SettingsSection? settingsSection = null)
        {
            var settingsViewModel = new SettingsViewModel(settingsCategory, settingsSection);
            await OpenDialogAsync(settingsViewModel);
        }

        /// <summary>
        /// Returns an empty string on cancel or when the file is too large; -1 turns the size check
        /// off. Example: with maxFileSize 1048576 and a 1048576-byte file, Length &gt;=
        /// maxFileSize, so the result is empty.
        /// </summary>
        public async Task<string> GetFilePathDialog(string initialDirectory, string filter, int maxFileSize = -1)
        {
            var fileDialog = new OpenFileDialog
            {
                InitialDirectory = initialDirectory,
                Filter = filter,
                Multiselect = false
            };

            // The picker is shown on the dispatcher thread. A cancelled picker maps to an empty
            // string, which the check below turns into an early return.
            var result = await DispatcherHelper.InvokeAsync(() => fileDialog.ShowDialog() == true ? fileDialog.FileName : string.Empty);

            if (string.IsNullOrEmpty(result))
            {
                return string.Empty;
            }

            var file = new FileInfo(result);

            return maxFileSize switch
            {
                -1 => result,
                _ => file.Length >= maxFileSize ? string.Empty : result
            };
        }

        /// <summary>
        /// Returns null when the picker is cancelled, but a list that may be empty when every
        /// chosen file fails the size check. A file passes only if it is strictly smaller than
        /// maxFileSize, the same rule GetFilePathDialog uses.
        /// </summary>
        public async Task<List<string>?> GetFilePathsDialog(string initialDirectory, string filter, int maxFileSize = -1)
        {
            var fileDialog = new OpenFileDialog
            {
                InitialDirectory = initialDirectory,
                Filter = filter,
                Multiselect = true
            };

            // The empty collection expression gives an empty array on cancel, so result.Length
            // works for both outcomes.
            var result = await DispatcherHelper.InvokeAsync(() => fileDialog.ShowDialog() == true ? fileDialog.FileNames : []);

            if (result.Length == 0)
            {
                return null;
            }

            var resultList = new List<string>();
            foreach (var file in result)
            {
                if (maxFileSize == -1)
                {
                    resultList.Add(file);
                }
                else
                {
                    var tmpFile = new FileInfo(file);
                    if (tmpFile.Length < maxFileSize)
                    {
                        resultList.Add(file);
                    }
                }
            }

            return resultList;
        }

        /// <summary>
        /// Uses the Windows Forms folder browser. Any result other than OK gives an empty string.
        /// </summary>
        public async Task<string> GetFolderPathDialog()
        {
            var folderDialog = new System.Windows.Forms.FolderBrowserDialog
            {
                ShowNewFolderButton = true
            };
            return await DispatcherHelper.InvokeAsync(() => folderDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK ? string.Empty : folderDialog.SelectedPath);
        }

        /// <summary>
        /// Only hides the window: the window and its view model stay cached, so TryOpen and
        /// OpenAsync still treat the type as existing.
        /// </summary>
        public void Hide<TViewModel>()
        {
            if (!_cachedViews.TryGetValue(typeof(TViewModel), out var view))
            {
                return;
            }

            view.Hide();
        }

        /// <summary>
        /// The view is closed before its view model is disposed. Each step logs and swallows its
        /// own exception and removes its cache entry either way.
        /// </summary>
        public void Dispose<TViewModel>()
        {
            DisposeView<TViewModel>();
            DisposeViewModel<TViewModel>();
        }

        /// <summary>
        /// Checks only the view-model cache.
        /// </summary>
        private bool IsExisting<TViewModel>()
        {
            return _cachedViewModels.TryGetValue(typeof(TViewModel), out var viewModel);
        }

        /// <summary>
        /// Returns false when no view is cached, letting the caller go on to create a new one. A
        /// non-null view model replaces the cached one: the old one is disposed and removed, then
        /// the new one is bound to the view and added.
        /// </summary>
        private bool ActivateExisting<TViewModel>(TViewModel viewModel) where TViewModel : class, IDialogViewModel
        {
            if (!_cachedViews.TryGetValue(typeof(TViewModel), out var view))
            {
                return false;
            }
            
            if (viewModel is not null)
            {
                DisposeViewModel<TViewModel>();
                view.ViewModel = viewModel;
                _cachedViewModels.Add(typeof(TViewModel), viewModel);
            }

            // The window is reactivated only while the application itself is active.
            if (NativeUtils.IsApplicationActivated())
            {
                // This cast succeeds only if the view is a WPF Window.
                WindowHelper.Reactivate((Window)view);
            }

            return true;
        }

        private void DisposeView<TViewModel>()
        {
            if (!_cachedViews.TryGetValue(typeof(TViewModel), out var view))
            {
                return;
            }
            
            // A window that is already closing is only dropped from the cache, not closed a second
            // time.
            if (view is IWindow {IsClosing: true})
            {
                _cachedViews.Remove(typeof(TViewModel));
                return;
            }

            // The finally block removes the entry even when Close throws, so a later Add for this
            // type does not hit a duplicate key.
            try
            {
                view.Close();
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
            finally
            {
                _cachedViews.Remove(typeof(TViewModel));
            }
        }

        private void DisposeViewModel<TViewModel>()
        {
            if (!_cachedViewModels.TryGetValue(typeof(TViewModel), out var viewModel))
            {
                return;
            }

            try
            {
                viewModel.Dispose();
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
            finally
            {
                _cachedViewModels.Remove(typeof(TViewModel));
            }
        }

        /// <summary>
        /// Returns null when nothing is registered for the type in Splat; callers treat null as
        /// nothing to open.
        /// </summary>
        private static TViewModel GetViewModel<TViewModel>()
        {
            return Locator.Current.GetService<TViewModel>();
        }

        /// <summary>
        /// Runs on the dispatcher thread, where WPF views must be created. ViewLocatorEx is tried
        /// before ReactiveUI's ViewLocator, and a resolved view that is not an IDialogView makes
        /// the cast throw.
        /// </summary>
        private static IDialogView GetView<TViewModel>(TViewModel viewModel) where TViewModel : class, IDialogViewModel
        {
            return DispatcherHelper.Invoke(() =>
            {
                var view = ViewLocatorEx.Current.ResolveView(viewModel) ?? ViewLocator.Current.ResolveView(viewModel);
                if (view is null)
                {
                    return null;
                }
                view.ViewModel = viewModel;
                return (IDialogView)view;
            });
        }

        /// <summary>
        /// Same resolution as GetView, but awaited instead of blocking the caller.
        /// </summary>
        private static async Task<IDialogView> GetViewAsync<TViewModel>(TViewModel viewModel) where TViewModel : class, IDialogViewModel
        {
            return await DispatcherHelper.InvokeAsync(() =>
            {
                var view = ViewLocatorEx.Current.ResolveView(viewModel) ?? ViewLocator.Current.ResolveView(viewModel);
                if (view is null)
                {
                    return null;
                }
                view.ViewModel = viewModel;
                return (IDialogView)view;
            });
        }

        /// <summary>
        /// Centers the dialog on an owner when one is given, or when the main window is visible and
        /// is not the dialog itself, because a window cannot own itself. Otherwise it centers on
        /// the screen and sets no owner. Example: no owner and a hidden main window give
        /// CenterScreen.
        /// </summary>
        private static void SetStartupLocation(IDialogView dialogView, IDialogOwner dialogOwner)
        {
            DispatcherHelper.Invoke(() =>
            {
                var mainWindow = WindowHelper.MainWindow;
                var owner = dialogOwner?.Window ?? mainWindow;

                if (dialogOwner is not null || (IsWindowVisible(mainWindow) && !IsViewWindow(dialogView, mainWindow)))
                {
                    dialogView.Owner = owner;
                    dialogView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                }
                else
                {
                    dialogView.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                }

                if (dialogView is IRepositionableDialogView repositionableDialogView)
                {
                    // Receives owner even in the CenterScreen case, where it is the main window or
                    // null.
                    repositionableDialogView.Reposition(owner);
                }
            });
        }

        private static void Show(IDialogView dialogView)
        {
            DispatcherHelper.Invoke(dialogView.Show);
        }

        private static async Task ShowAsync(IDialogView dialogView)
        {
            await DispatcherHelper.InvokeAsync(dialogView.Show);
        }

        /// <summary>
        /// Blocks the calling thread until the modal window closes.
        /// </summary>
        private static void ShowDialog(IDialogView dialogView)
        {
            DispatcherHelper.Invoke(dialogView.ShowDialog);
        }

        /// <summary>
        /// The task completes once ShowDialog returns on the dispatcher, which happens after the
        /// window closes.
        /// </summary>
        private static async Task ShowDialogAsync(IDialogView dialogView)
        {
            await DispatcherHelper.InvokeAsync(dialogView.ShowDialog);
        }

        /// <summary>
        /// A null window counts as not visible.
        /// </summary>
        private static bool IsWindowVisible(Window window)
        {
            return window?.IsVisible ?? false;
        }

        /// <summary>
        /// Compares references, so this is true only when the dialog is the very same object as the
        /// window.
        /// </summary>
        private static bool IsViewWindow(IDialogView view, Window window)
        {
            return ReferenceEquals(window, view);
        }
    }
}
