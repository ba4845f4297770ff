/*
 * While the view is active, fills the item list from the view model's function key collection,
 * wires the editor-settings button to its dialog command, and copies the view model into
 * DataContext. All three bindings are disposed when the view deactivates.
 */
using System.Reactive.Disposables;
using System.Windows.Controls;
using ReactiveUI;
using ReactiveUI.Wpf;
using CYTEREN.UI.ViewModels.Widgets.FunctionKeys;

namespace CYTEREN.UI.Views.Widgets.FunctionKeys;

public partial class FunctionKeysView
{
  public FunctionKeysView()
  {
    this.InitializeComponent();

    this.WhenActivated(disposable =>
    {
      this.OneWayBind(this.ViewModel,
      viewModel => viewModel.FunctionKeys,
       view => view.ItemsControlFunctionKeys.ItemsSource)
       .DisposeWith(disposable);

      this.BindCommand(this.ViewModel,
      viewModel => viewModel.CommandOpenFunctionKeyEditorSettingsDialog,
       view => view.ButtonChangeFunctionKeys)
       .DisposeWith(disposable);

      this.WhenAnyValue(x => x.ViewModel)
      .BindTo(this, x => x.DataContext)
      .DisposeWith(disposable);
    });

  }
}
