/*
 * Fills the about dialog from AboutViewModel: the assembly version, the licence text, and an
 * update panel with name, version, publish date and the next update step. The update buttons
 * forward to view model commands. The window closes itself once the view model sets a
 * DialogResult, which is turned into the window's own DialogResult.
 */
using System;
using System.Reactive.Disposables;
using System.Windows;
using ReactiveUI;
using SolvaRia.Utils.Utils;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.ViewModels.Dialogs;
using CYTEREN.UI.Views.Dialogs.Base;

namespace CYTEREN.UI.Views.Dialogs
{
  public partial class AboutView : ReactiveWindow<AboutViewModel>, IDialogView
  {
    /// <summary>
    /// Version, licences and the update steps; the update details show only while an update is
    /// available.
    /// </summary>
    public AboutView()
    {
      InitializeComponent();

      // The version comes from the assembly and is set once at construction, not bound, so it does
      // not wait for a view model.
      TextBlockVersion.Text = AssemblyUtils.Version;

      this.WhenActivated(disposable =>
      {
        // WhereNotNull skips the initial null, so the window closes only once the view model
        // actually sets a result.
        ViewModel
          .WhenAnyValue(x => x.DialogResult)
          .WhereNotNull()
          .Subscribe(AvoidInternalRouting)
          .DisposeWith(disposable);

        this.OneWayBind(ViewModel, viewModel => viewModel.Licences, view => view.TextBoxLicences.Text)
          .DisposeWith(disposable);

        this.OneWayBind(ViewModel, viewModel => viewModel.IsUpdateAvailable, view => view.StackPanelUpdate.Visibility,
                        isUpdateAvailable => isUpdateAvailable ? Visibility.Visible : Visibility.Collapsed)
          .DisposeWith(disposable);
        this.OneWayBind(ViewModel, viewModel => viewModel.UpdateName, view => view.TextBlockUpdateName.Text)
          .DisposeWith(disposable);
        this.OneWayBind(ViewModel, viewModel => viewModel.UpdateVersion, view => view.TextBlockUpdateVersion.Text)
          .DisposeWith(disposable);
        // A null publish date yields empty text; otherwise the date shows in the current culture's
        // short form.
        this.OneWayBind(ViewModel, viewModel => viewModel.UpdatePublishDate, view => view.TextBlockUpdatePublishDate.Text,
                        publishDate => publishDate?.ToShortDateString() ?? string.Empty)
          .DisposeWith(disposable);

        this.OneWayBind(ViewModel, viewModel => viewModel.CurrentUpdateActionDescription, view => view.TextBlockCurrentUpdateAction.Text)
          .DisposeWith(disposable);
        this.OneWayBind(ViewModel, viewModel => viewModel.NextUpdateActionDescription, view => view.ButtonNextUpdateAction.Content)
          .DisposeWith(disposable);
        // The next-action button shows its busy state for as long as a download runs.
        this.OneWayBind(ViewModel, viewModel => viewModel.IsUpdateDownloadOngoing, view => view.ButtonNextUpdateAction.IsLoading)
          .DisposeWith(disposable);

        this
          .BindCommand(ViewModel, viewModel => viewModel.CommandNextUpdateAction, view => view.ButtonNextUpdateAction)
          .DisposeWith(disposable);
        this
          .BindCommand(ViewModel, viewModel => viewModel.CommandSkipUpdate, view => view.ButtonSkipUpdate)
          .DisposeWith(disposable);
        // Cancel resets the update state in the view model before the window closes.
        this
          .BindCommand(ViewModel, viewModel => viewModel.CancelCommand, view => view.ButtonClose)
          .DisposeWith(disposable);
      });
    }

    private void AvoidInternalRouting(DialogResult? dialogResult)
    {
      // Inside a Window, DialogResult names the bool? property, so the enum is written fully
      // qualified. Only Primary gives true, so ShowDialog returns true; every other value gives
      // false.
      DialogResult = dialogResult == CYTEREN.UI.Models.Dialogs.DialogResult.Primary;
      Close();
    }
  }
}
