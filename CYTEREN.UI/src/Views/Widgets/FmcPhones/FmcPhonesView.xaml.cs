/*
 * While the view is active, binds the phone list and the redirect-settings button to the view
 * model. Deactivation disposes every binding through the shared disposable.
 */
using System.Reactive.Disposables;
using System.Windows.Controls;
using ReactiveUI;
using ReactiveUI.Wpf;
using CYTEREN.UI.ViewModels.Widgets.FmcPhones;

namespace CYTEREN.UI.Views.Widgets.FmcPhones;

public partial class FmcPhonesView
{
  public FmcPhonesView()
  {
    this.InitializeComponent();

    this.WhenActivated(disposable =>
    {
      this.OneWayBind(this.ViewModel,
      viewModel => viewModel.FmcPhones,
       view => view.ItemsControlFmcPhones.ItemsSource)
       .DisposeWith(disposable);

      this.BindCommand(this.ViewModel,
      viewModel => viewModel.CommandOpenRedirectSettingsDialog,
       view => view.ButtonChangeRedirectSettings)
       .DisposeWith(disposable);

      // Copies each new view model into DataContext, so plain XAML bindings resolve against the
      // same object the ReactiveUI bindings use.
      this.WhenAnyValue(x => x.ViewModel)
      .BindTo(this, x => x.DataContext)
      .DisposeWith(disposable);
    });
  }
}
