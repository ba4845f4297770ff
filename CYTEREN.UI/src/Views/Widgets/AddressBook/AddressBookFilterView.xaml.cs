/*
 * Keeps the address book filter panel in step with its view model while the view is active. The
 * tag list flows one way from the view model, while the expander state, selected tag and search
 * text are bound both ways so user input reaches the view model. Each binding is disposed when the
 * view deactivates and is recreated on the next activation.
 */
namespace CYTEREN.UI.Views.Widgets.AddressBook;

using System.Reactive.Disposables;
using System.Reactive.Linq;

using Microsoft.Xaml.Behaviors;

using ReactiveUI;

using CYTEREN.UI.ViewModels.Widgets.AddressBook;

/// <summary>
/// Interaction logic for AddressBookFilterView.xaml.
/// </summary>
public partial class AddressBookFilterView
{
    public AddressBookFilterView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            // The list box only displays the view model's tag collection and never writes back to
            // it, so items are added or removed only through the view model.
            this.OneWayBind(
                    ViewModel,
                    viewModel => viewModel.AddressBookTags,
                    view => view.ListBoxAddressBookTags.ItemsSource)
                .DisposeWith(disposable);

            this.Bind(
                    ViewModel,
                    viewModel => viewModel.IsExpanded,
                    view => view.ExpanderFilter.IsExpanded)
                .DisposeWith(disposable);

            // Two-way, so clicking a tag updates the view model's selection, and setting the
            // selection in the view model highlights that tag.
            this.Bind(
                    ViewModel,
                    viewModel => viewModel.SelectedAddressBookTag,
                    view => view.ListBoxAddressBookTags.SelectedItem)
                .DisposeWith(disposable);

            this.Bind(
                    ViewModel,
                    viewModel => viewModel.SearchTerm,
                    view => view.SearchTextBoxAddressBookEntry.Text)
                .DisposeWith(disposable);
        });
    }
}
