/*
 * Shows one FMC phone on activation as a checkbox, with its number as the content, its state as
 * the check mark, and the toggle command as the click action.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Widgets.FmcPhones.Controls;

namespace CYTEREN.UI.Views.Widgets.FmcPhones.Controls;

public partial class FmcPhoneView
{
  /// <summary>
  /// One FMC phone: its number, checked while it is switched on; a click switches it.
  /// </summary>
  public FmcPhoneView()
  {
    this.InitializeComponent();

    this.WhenActivated(disposable =>
    {
      this.OneWayBind(this.ViewModel,
        viewModel => viewModel.Number,
        view => view.CheckBoxFmcPhone.Content)
        .DisposeWith(disposable);

      // IsChecked is nullable, so the bool is cast to bool?. The binding is one way, and the view
      // model changes only through the command.
      this.OneWayBind(this.ViewModel,
        viewModel => viewModel.IsActive,
        view => view.CheckBoxFmcPhone.IsChecked,
        isActive => (bool?)isActive)
        .DisposeWith(disposable);

      this.BindCommand(this.ViewModel,
        viewModel => viewModel.CommandToggleFmcPhone,
        view => view.CheckBoxFmcPhone)
        .DisposeWith(disposable);
    });
  }
}
