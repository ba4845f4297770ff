/*
 * Connects the personalization settings dialog to its view model while the view is active. It
 * binds the save and cancel buttons and the title. The same SettingSections collection feeds both
 * the anchor list and the content items control. The selected anchor is bound both ways, and every
 * change scrolls the content to the matching section. A scroll attempt on Loaded is created in the
 * constructor, outside activation, and its disposal is tied to the activation's disposables.
 */
using System;
using System.Reactive.Disposables;
using System.Windows.Controls;
using ReactiveUI;
using CYTEREN.UI.Helper.Extensions;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Personalization;

namespace CYTEREN.UI.Views.Dialogs.Settings.Personalization;

/// <summary>
/// Interaction logic for SettingsPersonalizationView.xaml
/// </summary>
public partial class SettingsPersonalizationView {
    public SettingsPersonalizationView() {
        InitializeComponent();

        // The content can only be scrolled once the visual tree is loaded, so this covers the
        // anchor already selected when the dialog opens.
        IDisposable loadedEventDisposable = this.Events().Loaded.Subscribe(_ => {
            ItemsControlContent.TryScrollToControl(ViewModel.SelectedAnchor);
        });

        this.WhenActivated(disposable => {
            // Commands.
            this.BindCommand(ViewModel, viewModel => viewModel.SaveCommand, view => view.ButtonSave)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.CancelCommand, view => view.ButtonCancel)
                .DisposeWith(disposable);
            
            // TextBlock values.
            this.OneWayBind(ViewModel, viewModel => viewModel.Title, view => view.TextBlockTitle.Text)
                .DisposeWith(disposable);
            
            // Section list.
            this.OneWayBind(ViewModel, viewModel => viewModel.SettingSections, view => view.ListBoxAnchors.ItemsSource)
                .DisposeWith(disposable);

            // Settings of all sections.
            this.OneWayBind(ViewModel, viewModel => viewModel.SettingSections, view => view.ItemsControlContent.ItemsSource)
                .DisposeWith(disposable);

            // Two-way binding, so clicking an anchor sets SelectedAnchor and triggers the scroll
            // subscription below.
            this.Bind(ViewModel, viewModel => viewModel.SelectedAnchor, view => view.ListBoxAnchors.SelectedItem)
                .DisposeWith(disposable);

            // WhenAnyValue emits the current value on subscription and then each change, whether
            // from the list or from view-model code.
            this.WhenAnyValue(x => x.ViewModel.SelectedAnchor).Subscribe(x => {
                ItemsControlContent.TryScrollToControl(x);
            }).DisposeWith(disposable);

            // Ends the Loaded subscription when this activation is disposed.
            Disposable.Create(() => {
                loadedEventDisposable.Dispose();
            }).DisposeWith(disposable);
        });
    }
}
