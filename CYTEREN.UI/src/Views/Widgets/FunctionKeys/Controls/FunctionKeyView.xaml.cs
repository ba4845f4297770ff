/*
 * Shows a single function key. While the view is active, releasing the left mouse button over the
 * key runs the view model's function command. The background, both images, and the title text and
 * tooltip follow the view model. Every subscription is tied to the activation disposable and ends
 * when the view deactivates.
 */
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Controls;
using ReactiveUI;
using ReactiveUI.Wpf;
using CYTEREN.UI.ViewModels.Widgets.FunctionKeys.Controls;

namespace CYTEREN.UI.Views.Widgets.FunctionKeys.Controls;

public partial class FunctionKeyView
{
  public FunctionKeyView()
  {
    this.InitializeComponent();

    this.WhenActivated(disposable =>
    {
      // The mouse event arguments are replaced with Unit, so the command runs with no parameter
      // and fires on release; InvokeCommand skips the call while the command cannot execute.
      this.ControlFunctionKey.Events()
      .MouseLeftButtonUp
      .Select(_ => System.Reactive.Unit.Default)
      .InvokeCommand(this,
      x => x.ViewModel!.ExecuteFunctionCommand)
      .DisposeWith(disposable);

      // The key's state shows as its background, the brush the view model names; a resource
      // reference follows a theme change.
      this.WhenAnyValue(x => x.ViewModel!.ActiveBrushResourceKey)
      .Subscribe(resourceKey => this.ControlFunctionKey.SetResourceReference(BackgroundProperty, resourceKey))
      .DisposeWith(disposable);

      this.OneWayBind(this.ViewModel,
        viewModel => viewModel.AccessibilityImage,
        view => view.ImageAccessibility.Source)
        .DisposeWith(disposable);

      this.OneWayBind(this.ViewModel,
        viewModel => viewModel.FunctionImage,
        view => view.ImageFunction.Source)
        .DisposeWith(disposable);

      this.OneWayBind(this.ViewModel,
        viewModel => viewModel!.Title,
        view => view.TextBlockTitle.Text)
        .DisposeWith(disposable);

      this.OneWayBind(this.ViewModel,
        viewModel => viewModel!.Title,
        view => view.TextBlockTitle.ToolTip)
        .DisposeWith(disposable);
    });
  }
}
