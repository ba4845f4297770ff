/*
 * Shows the chat settings dialog. The view model's setting sections appear both as an anchor list
 * and as content, and choosing an anchor scrolls the content to the matching section. Bindings and
 * subscriptions live inside the activation block, so they are released when the view deactivates.
 * The Loaded subscription is the exception: it is created once in the constructor, and its
 * disposal is tied to the activation scope.
 */
using System;
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Controls;
using ReactiveUI;
using CYTEREN.UI.Helper.Extensions;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Chat;

namespace CYTEREN.UI.Views.Dialogs.Settings.Chat;

/// <summary>
///     Interaction logic for SettingsChatView.xaml
/// </summary>
public partial class SettingsChatView : ReactiveUserControl<SettingsChatViewModel>
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="SettingsChatView" /> class.
    /// </summary>
    public SettingsChatView()
    {
        InitializeComponent();

        // On load, scrolls to the anchor already selected in the view model, so a preselected
        // section is visible once the content exists.
        IDisposable loadedEventDisposable = this.Events().Loaded
            .Subscribe(_ => ItemsControlContent.TryScrollToControl(ViewModel.SelectedAnchor));

        //Setup bindings here. This is necessary to disconect the ViewModels when the dialog is closed!
        this.WhenActivated(disposable =>
        {
            this.BindCommand(ViewModel, viewModel => viewModel.SaveCommand, view => view.ButtonSave)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.CancelCommand, view => view.ButtonCancel)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel.Title, view => view.TextBlockTitle.Text)
                .DisposeWith(disposable);

            // Both controls share one collection, so a selected anchor is also an item of
            // ItemsControlContent.
            this.OneWayBind(ViewModel, viewModel => viewModel.SettingSections, view => view.ListBoxAnchors.ItemsSource)
                .DisposeWith(disposable);
            this.OneWayBind(ViewModel, viewModel => viewModel.SettingSections, view => view.ItemsControlContent.ItemsSource)
                .DisposeWith(disposable);

            // Two-way, so clicking an anchor updates SelectedAnchor, and the subscription below
            // turns that into a scroll.
            this.Bind(ViewModel, viewModel => viewModel.SelectedAnchor, view => view.ListBoxAnchors.SelectedItem)
                .DisposeWith(disposable);

            this.WhenAnyValue(x => x.ViewModel.SelectedAnchor)
                .Subscribe(x => ItemsControlContent.TryScrollToControl(x))
                .DisposeWith(disposable);

            // Ends the Loaded subscription on deactivation. It is made only in the constructor and
            // is not renewed on a later activation.
            Disposable.Create(() => loadedEventDisposable.Dispose())
                .DisposeWith(disposable);
        });
    }
}
