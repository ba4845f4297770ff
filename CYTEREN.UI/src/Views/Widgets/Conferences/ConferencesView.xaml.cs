using System;
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.Domain.Models.Conferences;
using CYTEREN.UI.ViewModels.Widgets.Conferences;

namespace CYTEREN.UI.Views.Widgets.Conferences;

/// <summary>
/// The conferences widget: the active or terminated conferences of the user, each with the
/// buttons to start, mail, duplicate, edit and delete it.
/// </summary>
public partial class ConferencesView : ReactiveUserControl<ConferencesViewModel>
{
    public ConferencesView()
    {
        InitializeComponent();

        ComboBoxConferenceType.ItemsSource = Enum.GetValues<ConferenceType>();

        this.WhenActivated(disposable =>
        {
            this.Bind(ViewModel, viewModel => viewModel!.SelectedConferenceType, view => view.ComboBoxConferenceType.SelectedItem)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel!.FilteredConferences, view => view.ListBoxConferences.ItemsSource)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, viewModel => viewModel!.AddConferenceCommand, view => view.ButtonAddConference)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, viewModel => viewModel!.ReloadConferencesEntriesCommand, view => view.ButtonReloadConferences)
                .DisposeWith(disposable);

            // The row buttons bind their commands to the view model through the DataContext.
            this.WhenAnyValue(x => x.ViewModel)
                .BindTo(this, x => x.DataContext)
                .DisposeWith(disposable);
        });
    }
}
