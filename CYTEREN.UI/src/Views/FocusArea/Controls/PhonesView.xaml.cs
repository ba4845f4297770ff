/*
 * Code-behind for a ReactiveUI user control that lists the view model's phone IDs and keeps the
 * list box selection in step with the view model.
 */
using System.Reactive.Disposables;
using System.Windows.Controls;

using ReactiveUI;

using CYTEREN.UI.ViewModels.FocusArea.Controls;

namespace CYTEREN.UI.Views.FocusArea.Controls;

public partial class PhonesView : ReactiveUserControl<PhonesViewModel>
{
    public PhonesView()
    {
        this.InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(this.ViewModel, viewModel => viewModel.PhoneIds, view => view.ListBoxPhoneIds.ItemsSource)
                .DisposeWith(disposable);

            // Two-way binding: picking an item sets SelectedFriendlyPhoneId, and setting it in the
            // view model moves the list selection.
            this.Bind(this.ViewModel, viewModel => viewModel.SelectedFriendlyPhoneId, view => view.ListBoxPhoneIds.SelectedItem)
                .DisposeWith(disposable);
        });
    }
}
