/*
 * Binds the expert mode settings dialog to its view model while it is active. The title is shown
 * read-only, the search term is bound both ways, the settings rows fill the data grid, and the
 * reset, save and cancel buttons run the matching view model commands.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.Settings.ExpertMode;

namespace CYTEREN.UI.Views.Dialogs.Settings.ExpertMode;

/// <summary>
/// Interaction logic for SettingsExpertModeView.xaml
/// </summary>
public partial class SettingsExpertModeView : ReactiveUserControl<SettingsExpertModeViewModel>
{
    public SettingsExpertModeView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, viewModel => viewModel.Title, view => view.TextBlockTitle.Text)
                .DisposeWith(disposable);
            // Two-way, so text typed here reaches SearchTerm, and a value set in the view model
            // shows in the box.
            this.Bind(ViewModel, viewModel => viewModel.SearchTerm, view => view.TextBoxSearchTerm.Text)
                .DisposeWith(disposable);
            // The rows are bound by the view model's activation, which runs with this view's.
            this.OneWayBind(ViewModel, viewModel => viewModel.ExpertModeSettingsProperties, view => view.DataGridSettings.ItemsSource)
                .DisposeWith(disposable);

            // BindCommand also ties each button's enabled state to its command's CanExecute.
            this.BindCommand(ViewModel, viewModel => viewModel.ResetSettingsCommand, view => view.ButtonReset)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.SaveCommand, view => view.ButtonSave)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.CancelCommand, view => view.ButtonCancel)
                .DisposeWith(disposable);
        });
    }
}
