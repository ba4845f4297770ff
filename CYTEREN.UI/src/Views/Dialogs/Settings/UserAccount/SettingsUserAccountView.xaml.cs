/*
 * Links a settings dialog's view model to its controls: the save and cancel buttons to commands,
 * the title text, and one sections collection feeding both an anchor list box and a content area.
 * Choosing an anchor, when the view loads or when the selection changes, scrolls the content to
 * the matching control.
 */
using System.Reactive.Disposables;
using ReactiveMarbles.ObservableEvents;
using ReactiveUI;
using CYTEREN.UI.Helper.Extensions;
using CYTEREN.UI.ViewModels.Dialogs.Settings.UserAccount;
using System.Windows;
using System.Reactive.Linq;

namespace CYTEREN.UI.Views.Dialogs.Settings.UserAccount;

public partial class SettingsUserAccountView
{
    public SettingsUserAccountView()
    {
        InitializeComponent();

        // Subscribed in the constructor rather than in the activation block, so the first scroll
        // to the already selected anchor waits for Loaded; ViewModel is read directly here, so it
        // must be set by then.
        var loadedEventDisposable = this.Events().Loaded
                                                 .Subscribe(_ =>
                                                 {
                                                     ItemsControlContent.TryScrollToControl(ViewModel.SelectedAnchor);
                                                 });

        this.WhenActivated(disposable =>
        {
            this.BindCommand(ViewModel, viewModel => viewModel.SaveCommand, view => view.ButtonSave)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.CancelCommand, view => view.ButtonCancel)
                .DisposeWith(disposable);

            // Content
            this.OneWayBind(ViewModel, viewModel => viewModel.Title, view => view.TextBlockTitle.Text)
                .DisposeWith(disposable);
            this.OneWayBind(ViewModel, viewModel => viewModel.SettingSections, view => view.ListBoxAnchors.ItemsSource)
                .DisposeWith(disposable);
            // Both controls take the same sections collection, so the selected anchor item can be
            // looked up among the content items when scrolling.
            this.OneWayBind(ViewModel, viewModel => viewModel.SettingSections, view => view.ItemsControlContent.ItemsSource)
                .DisposeWith(disposable);
            this.Bind(ViewModel, viewModel => viewModel.SelectedAnchor, view => view.ListBoxAnchors.SelectedItem)
                .DisposeWith(disposable);
            // WhenAnyValue also emits the current value at subscription, so the scroll runs again
            // on every activation, not only on selection changes.
            this.WhenAnyValue(x => x.ViewModel!.SelectedAnchor).Subscribe(x => ItemsControlContent.TryScrollToControl(x)).DisposeWith(disposable);
            

            // Ties the constructor's Loaded subscription to the first activation scope, so it is
            // disposed at the first deactivation and not subscribed again afterwards.
            Disposable.Create(loadedEventDisposable.Dispose).DisposeWith(disposable);
        });
    }
}
