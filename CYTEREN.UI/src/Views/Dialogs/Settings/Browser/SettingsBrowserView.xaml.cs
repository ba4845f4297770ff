/*
 * Binds the browser settings dialog to its view model while the view is active: the save and
 * cancel buttons, the title, and one SettingSections collection that feeds both the anchor list
 * and the content area. SelectedAnchor is bound both ways to the anchor list. Every change to it
 * scrolls the content area to the matching control, and so does the view's Loaded event.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Controls;
using ReactiveUI;
using CYTEREN.UI.Helper.Extensions;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Browser;

namespace CYTEREN.UI.Views.Dialogs.Settings.Browser;

/// <summary>
///     Interaktionslogik für SettingsBrowserView.xaml
/// </summary>
public partial class SettingsBrowserView
{
    public SettingsBrowserView()
    {
        InitializeComponent();

        // This subscription is made outside WhenActivated, so it exists from construction onward.
        // ViewModel must be set before Loaded fires, because SelectedAnchor is read from it
        // without a null check.
        var loadedEventDisposable = this.Events()
            .Loaded
            .Subscribe(_ => { ItemsControlContent.TryScrollToControl(ViewModel.SelectedAnchor); });

        this.WhenActivated(disposable =>
        {
            this.BindCommand(
                    ViewModel,
                    viewModel => viewModel.SaveCommand,
                    view => view.ButtonSave)
                .DisposeWith(disposable);

            this.BindCommand(
                    ViewModel,
                    viewModel => viewModel.CancelCommand,
                    view => view.ButtonCancel)
                .DisposeWith(disposable);

            this.OneWayBind(
                    ViewModel,
                    viewModel => viewModel.Title,
                    view => view.TextBlockTitle.Text)
                .DisposeWith(disposable);

            this.OneWayBind(
                    ViewModel,
                    viewModel => viewModel.SettingSections,
                    view => view.ListBoxAnchors.ItemsSource)
                .DisposeWith(disposable);

            // The same collection feeds both controls, so any anchor selected in ListBoxAnchors is
            // also an item of ItemsControlContent.
            this.OneWayBind(
                    ViewModel,
                    viewModel => viewModel.SettingSections,
                    view => view.ItemsControlContent.ItemsSource)
                .DisposeWith(disposable);

            this.Bind(
                    ViewModel,
                    viewModel => viewModel.SelectedAnchor,
                    view => view.ListBoxAnchors.SelectedItem)
                .DisposeWith(disposable);

            // WhenAnyValue emits the current value on subscription, and again whenever the
            // ViewModel or its SelectedAnchor changes, including picks made in the list through
            // the two-way bind above.
            this.WhenAnyValue(x => x.ViewModel.SelectedAnchor)
                .Subscribe(x => { ItemsControlContent.TryScrollToControl(x); })
                .DisposeWith(disposable);

            // The Loaded subscription ends at the first deactivation. Later activations dispose it
            // again with no effect, so later Loaded events no longer scroll.
            Disposable
                .Create(() =>
                {
                    loadedEventDisposable.Dispose();
                })
                .DisposeWith(disposable);
        });
    }
}
