/*
 * On activation, fills the favorites list from the view model and wires the change button to the
 * command that opens the function key editor.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Widgets.Favorites;

namespace CYTEREN.UI.Views.Widgets.Favorites;

public partial class FavoritesView
{
  /// <summary>
  /// Shows the favorites, one status field each; the button opens the function key editor.
  /// </summary>
  public FavoritesView()
  {
    this.InitializeComponent();

    this.WhenActivated(disposable =>
    {
      this.OneWayBind(this.ViewModel,
        viewModel => viewModel.FavoriteEntityStatusFields,
        view => view.ItemsControlFavorites.ItemsSource)
        .DisposeWith(disposable);

      this.BindCommand(this.ViewModel,
        viewModel => viewModel.CommandOpenFunctionKeyEditorSettingsDialog,
        view => view.ButtonChangeFavorites)
        .DisposeWith(disposable);

      // DataContext follows every ViewModel change, for bindings declared in XAML, which resolve
      // against DataContext.
      this.WhenAnyValue(x => x.ViewModel)
        .BindTo(this, x => x.DataContext)
        .DisposeWith(disposable);
    });
  }
}
