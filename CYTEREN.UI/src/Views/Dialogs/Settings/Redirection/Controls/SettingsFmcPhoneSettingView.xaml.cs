/*
 * Edits one mobile forwarding entry while active. The number, the delay and the enabled and
 * DTMF-confirm switches are bound two-way, the schedule list is bound one way, and two buttons
 * delete the entry or add a schedule.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Redirection.Controls;

namespace CYTEREN.UI.Views.Dialogs.Settings.Redirection.Controls;

public partial class SettingsFmcPhoneSettingView
{
    /// <summary>
    /// One mobile forwarding number with its delay, switches and schedules.
    /// </summary>
    public SettingsFmcPhoneSettingView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.Bind(ViewModel, viewModel => viewModel.Number, view => view.TextBoxNumber.Text)
                .DisposeWith(disposable);
            this.Bind(ViewModel, viewModel => viewModel.Delay, view => view.TextBoxDelay.Text)
                .DisposeWith(disposable);
            this.Bind(ViewModel, viewModel => viewModel.IsEnabled, view => view.CheckBoxEnabled.IsChecked)
                .DisposeWith(disposable);
            this.Bind(ViewModel, viewModel => viewModel.ConfirmByDtmf, view => view.CheckBoxConfirmByDtmf.IsChecked)
                .DisposeWith(disposable);
            // One-way: the ItemsControl follows the view model's collection, and schedules are
            // added or deleted through the commands, not through the control.
            this.OneWayBind(ViewModel, viewModel => viewModel.Schedules, view => view.ItemsControlSchedules.ItemsSource)
                .DisposeWith(disposable);

            // Deleting the entry is left to the view model command; this view only forwards the
            // click.
            this.BindCommand(ViewModel, viewModel => viewModel.CommandDeleteFmcPhone, view => view.ButtonDeleteFmcPhone)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.CommandCreateFmcPhoneSchedule, view => view.ButtonCreateFmcPhoneSchedule)
                .DisposeWith(disposable);

            // The schedule template's delete button binds to the view model through the DataContext.
            this.WhenAnyValue(x => x.ViewModel)
                .BindTo(this, x => x.DataContext)
                .DisposeWith(disposable);
        });
    }
}
