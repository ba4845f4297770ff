/*
 * Runs the send-fax dialog in two stages chosen by ShowSendScreen. In the search stage, the fax
 * number goes into a search box whose suggestions come from SearchResults. In the sending stage,
 * the sent fax's number, its FaxState as text and its Duration are shown. The view model is also
 * made the window's DataContext for the box's own lookups. When a selection in the box finishes,
 * the selected contact's first fax number is written to SearchTerm; a contact with no usable
 * number leaves the term unchanged.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using ReactiveUI;
using CYTEREN.UI.Controls;
using CYTEREN.UI.ViewModels.Dialogs.SendFax;
using CYTEREN.UI.ViewModels.Dialogs.SendFax.Controls;
using CYTEREN.UI.Views.Dialogs.Base;

namespace CYTEREN.UI.Views.Dialogs.SendFax;

/// <summary>
/// Interaction logic for SendFaxView.xaml: the fax number is typed or picked from the contacts
/// found for the typed name; once sent, the window follows the state of the fax.
/// </summary>
public partial class SendFaxView : ReactiveWindow<SendFaxViewModel>, IDialogView
{
    public SendFaxView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            // Two way: typing feeds SearchTerm, and a picked contact's fax number written into
            // SearchTerm shows back in the box.
            this.Bind(ViewModel, viewModel => viewModel.SearchTerm, view => view.CustomSearchTextBoxFaxNumber.Text)
                .DisposeWith(disposable);
            this.OneWayBind(ViewModel, viewModel => viewModel.SearchResults, view => view.CustomSearchTextBoxFaxNumber.ItemsSource)
                .DisposeWith(disposable);
            // These two bindings mirror each other on ShowSendScreen, so the search panel and the
            // sending panel are never visible together.
            this.OneWayBind(ViewModel, viewModel => viewModel.ShowSendScreen, view => view.StackPanelSearch.Visibility,
                    showSendScreen => showSendScreen ? Visibility.Collapsed : Visibility.Visible)
                .DisposeWith(disposable);
            this.OneWayBind(ViewModel, viewModel => viewModel.ShowSendScreen, view => view.StackPanelSending.Visibility,
                    showSendScreen => showSendScreen ? Visibility.Visible : Visibility.Collapsed)
                .DisposeWith(disposable);
            // The path goes through SentFax, so the number shows only once the view model holds a
            // sent fax.
            this.OneWayBind(ViewModel, viewModel => viewModel.SentFax!.FaxNumber, view => view.TextBlockFaxNumber.Text)
                .DisposeWith(disposable);
            this.OneWayBind(ViewModel, viewModel => viewModel.FaxState, view => view.TextBlockFaxState.Text,
                    faxState => faxState.ToString())
                .DisposeWith(disposable);
            // A custom format with escaped colons: 83 seconds show as 00:01:23.
            this.OneWayBind(ViewModel, viewModel => viewModel.Duration, view => view.TextBlockDuration.Text,
                    duration => duration.ToString(@"hh\:mm\:ss"))
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.SendCommand, view => view.ButtonSend)
                .DisposeWith(disposable);
            // Cancel and Close share CleanUpCommand, so leaving from either panel runs the same
            // cleanup.
            this.BindCommand(ViewModel, viewModel => viewModel.CleanUpCommand, view => view.ButtonCancel)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.CleanUpCommand, view => view.ButtonClose)
                .DisposeWith(disposable);

            // The search box asks its DataContext, the view model, for the contacts to a typed name.
            this.WhenAnyValue(x => x.ViewModel)
                .BindTo(this, x => x.DataContext)
                .DisposeWith(disposable);

            // A picked contact puts its first fax number into the box.
            Observable.FromEventPattern<PostSelectionFinishedArgs>(CustomSearchTextBoxFaxNumber, nameof(CustomSearchTextBox.PostSelectionFinished))
                .Select(_ => CustomSearchTextBoxFaxNumber.SelectedItem as SendFaxEntityStatusFieldViewModel)
                .Select(entity => entity?.FaxNumbers.FirstOrDefault()?.Number)
                .Where(faxNumber => !string.IsNullOrEmpty(faxNumber))
                .Subscribe(faxNumber => ViewModel!.SearchTerm = faxNumber!)
                .DisposeWith(disposable);
        });
    }
}
