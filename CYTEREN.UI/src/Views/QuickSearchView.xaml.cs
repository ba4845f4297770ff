using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Input;
using ReactiveUI;
using CYTEREN.Localization;
using CYTEREN.UI.Controls;
using CYTEREN.UI.ViewModels;

namespace CYTEREN.UI.Views;

/// <summary>
/// The quick search of the main window: the box searches as the user types (the view model is its
/// suggestion provider), a picked result or Enter on the typed number places the call, and the
/// redial list opens below its button.
/// </summary>
public partial class QuickSearchView : ReactiveUserControl<QuickSearchViewModel>
{
    public QuickSearchView()
    {
        InitializeComponent();

        ButtonPlaceCall.ToolTip = LocalizationResource.CommonPlaceCall;

        this.WhenActivated(disposable =>
        {
            this.Bind(ViewModel, viewModel => viewModel.SearchTerm, view => view.CustomSearchTextBoxQuickSearch.Text)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel.SearchResults, view => view.CustomSearchTextBoxQuickSearch.ItemsSource)
                .DisposeWith(disposable);

            this.Bind(ViewModel, viewModel => viewModel.SelectedStatusField, view => view.CustomSearchTextBoxQuickSearch.SelectedItem)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel.QuickSearchRedials, view => view.ContentControlRedials.ViewModel)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, viewModel => viewModel.PlaceCallCommand, view => view.ButtonPlaceCall)
                .DisposeWith(disposable);

            // A picked result is called on its primary number.
            Observable.FromEventPattern<PostSelectionFinishedArgs>(CustomSearchTextBoxQuickSearch, nameof(CustomSearchTextBox.PostSelectionFinished))
                .Select(_ => System.Reactive.Unit.Default)
                .InvokeCommand(this, view => view.ViewModel!.PlaceCallCommand)
                .DisposeWith(disposable);

            // Enter in the box calls the typed number (Enter in the result list picks a result).
            Observable.FromEventPattern<KeyEventArgs>(CustomSearchTextBoxQuickSearch, nameof(KeyDown))
                .Where(e => e.EventArgs.Key == Key.Enter)
                .Do(_ => ViewModel!.SelectedStatusField = null!)
                .Select(_ => System.Reactive.Unit.Default)
                .InvokeCommand(this, view => view.ViewModel!.PlaceCallCommand)
                .DisposeWith(disposable);

            // The search box asks its DataContext for the suggestions.
            this.WhenAnyValue(x => x.ViewModel)
                .BindTo(this, x => x.DataContext)
                .DisposeWith(disposable);
        });
    }
}
