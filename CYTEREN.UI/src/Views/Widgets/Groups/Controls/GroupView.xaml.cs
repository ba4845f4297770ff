using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Controls;
using ReactiveUI;
using ReactiveUI.Wpf;
using CYTEREN.UI.Resources;
using CYTEREN.UI.ViewModels.Widgets.Groups.Controls;

namespace CYTEREN.UI.Views.Widgets.Groups.Controls;

public partial class GroupView
{
  /// <summary>
  /// Clicking anywhere on the control toggles the user's log-on for this group; the text shows the
  /// group name and the background whether the user is logged on.
  /// </summary>
  public GroupView()
  {
    InitializeComponent();

    this.WhenActivated(disposable =>
    {
      // The click is mapped to Unit so the command receives no argument from the mouse event.
      this.ControlGroup.Events()
      .MouseLeftButtonUp
      .Select(_ => System.Reactive.Unit.Default)
      .InvokeCommand(this.ViewModel,
      x => x.CommandToggleGroupLogOn)
      .DisposeWith(disposable);

      this.OneWayBind(this.ViewModel,
       viewModel => viewModel.UciGroupSettingProxy.Name,
       view => view.TextBlockName.Text)
       .DisposeWith(disposable);

      // Logged on shows the brush of an active group function key; a resource reference follows a
      // theme change.
      this.WhenAnyValue(x => x.ViewModel!.IsLoggedOn)
      .Subscribe(isLoggedOn => this.ControlGroup.SetResourceReference(BackgroundProperty, isLoggedOn ? ResourceKeys.Confirmation500 : ResourceKeys.Base400))
      .DisposeWith(disposable);

      // DataContext follows ViewModel so the XAML bindings see the same object as the code
      // bindings.
      this.WhenAnyValue(x => x.ViewModel)
      .BindTo(this, x => x.DataContext)
      .DisposeWith(disposable);
    });
  }
}
