/*
 * Connects a settings dialog view to its view model. Save and cancel buttons run its commands, and
 * a title and two lists show its sections. The anchor list's selection stays in step with the
 * selected anchor, and the content list scrolls to that section on load and whenever the anchor
 * changes.
 */
using System;
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Controls;

using ReactiveUI;

using CYTEREN.UI.Helper.Extensions;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Redirection;

namespace CYTEREN.UI.Views.Dialogs.Settings.Redirection;

/// <summary>
/// Interaktionslogik für SettingsRedirectionView.xaml
/// </summary>
public partial class SettingsRedirectionView : ReactiveUserControl<SettingsRedirectionViewModel>
{
    public SettingsRedirectionView()
    {
        InitializeComponent();
        // Subscribed at construction rather than on activation; it is released through the
        // activation scope below.
        var loadedEventDisposable = this.Events().Loaded.Subscribe(_ =>
        {
            // ViewModel must be assigned by load time, or this dereference throws.
            ItemsControlContent.TryScrollToControl(ViewModel!.SelectedAnchor);
        });
      
        this.WhenActivated(disposable =>
        {
            this.BindCommand(ViewModel, viewModel => viewModel.SaveCommand, view => view.ButtonSave).DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.CancelCommand, view => view.ButtonCancel).DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel.Title, view => view.TextBlockTitle.Text).DisposeWith(disposable);
            // Both lists use the same collection, so each anchor matches one content item by
            // position.
            this.OneWayBind(ViewModel, viewModel => viewModel.SettingSections, view => view.ListBoxAnchors.ItemsSource).DisposeWith(disposable);
            this.OneWayBind(ViewModel, viewModel => viewModel.SettingSections, view => view.ItemsControlContent.ItemsSource).DisposeWith(disposable);


            this.Bind(ViewModel, viewModel => viewModel.SelectedAnchor, view => view.ListBoxAnchors.SelectedItem).DisposeWith(disposable);
            // WhenAnyValue also emits the current value on subscribing, so activation scrolls once
            // immediately.
            this.WhenAnyValue(x => x.ViewModel!.SelectedAnchor).Subscribe(x =>
            {
                ItemsControlContent.TryScrollToControl(x);
            }).DisposeWith(disposable);
            // Ends the Loaded subscription when the view deactivates.
            Disposable.Create(() => {
                loadedEventDisposable.Dispose();
            }).DisposeWith(disposable);
        });
    }
}
