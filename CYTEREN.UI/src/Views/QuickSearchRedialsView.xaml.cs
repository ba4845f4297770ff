/*
 * Shows a list of redials and places a call when the user double-clicks an entry or releases Enter
 * on it. Each activation focuses the list, binds it to the view model's redials and wires both
 * inputs to the selected redial's PlaceCallCommand; events with no selected redial are dropped.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using ReactiveUI;
using CYTEREN.UI.Helper.Extensions;
using CYTEREN.UI.ViewModels;

namespace CYTEREN.UI.Views;

/// <summary>
///     Interaction logic for QuickSearchRedialsView.xaml
/// </summary>
public partial class QuickSearchRedialsView
{
    public QuickSearchRedialsView()
    {
        // This must run before the activation block, because it creates ListBoxRedials, which that
        // block uses.
        InitializeComponent();

        // Everything added to disposable is released on deactivation, so activating the view again
        // does not stack duplicate handlers.
        this.WhenActivated(disposable =>
        {
            // The Enter handler listens for KeyUp on the list box, so giving it focus lets Enter
            // work without a click first.
            ListBoxRedials.Focus();

            // Bound in code so each redial is shown through its view.
            this.OneWayBind(ViewModel, viewModel => viewModel.Redials, view => view.ListBoxRedials.ItemsSource)
                .DisposeWith(disposable);

            // Double click
            ListBoxRedials.Events().MouseDoubleClick
                .Select(x => x.Source.GetSelectedItem<RedialViewModel>())
                .WhereNotNull()
                .Subscribe(redial => redial.PlaceCallCommand.Execute().Subscribe())
                .DisposeWith(disposable);

            // Enter press
            ListBoxRedials.Events().KeyUp
                .Where(e => e.Key == Key.Enter)
                .Select(x => x.Source.GetSelectedItem<RedialViewModel>())
                .WhereNotNull()
                .Subscribe(redial => redial.PlaceCallCommand.Execute().Subscribe())
                .DisposeWith(disposable);

            // bind view model
            this.WhenAnyValue(_ => _.ViewModel)
                .BindTo(this, _ => _.DataContext)
                .DisposeWith(disposable);
        });
    }
}
