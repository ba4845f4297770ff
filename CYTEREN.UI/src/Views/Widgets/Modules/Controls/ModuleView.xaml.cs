/*
 * Displays one module as a clickable tile. Its name comes from the module proxy, and its
 * background follows the proxy's active state. Releasing the left mouse button over it runs the
 * view model's toggle command. Every subscription is made on activation and disposed on
 * deactivation.
 */
using System.Windows;
using System.Windows.Controls;
using System.Reactive.Disposables;
using ReactiveUI;
using System.Reactive.Linq;
using CYTEREN.UI.Resources;
using CYTEREN.UI.ViewModels.Widgets.Modules;
using CYTEREN.UI.Views.Widgets.Modules.Controls;

namespace CYTEREN.UI.Views.Widgets.Modules.Controls
{
    public partial class ModuleView
    {
        public ModuleView ()
        {
            InitializeComponent ();
            this.WhenActivated (disposable => {
                // Each left-button release becomes a Unit value that invokes CommandToggleModule,
                // which ReactiveUI skips while the command cannot execute.
                this.Events().MouseLeftButtonUp.Select(_ => System.Reactive.Unit.Default).InvokeCommand(ViewModel, x => x.CommandToggleModule).DisposeWith(disposable);
                this.OneWayBind (ViewModel, viewModel => viewModel.UciModuleProxy.Name, view => view.TextBlockName.Text).DisposeWith (disposable);
                // An active module shows the brush of an active module function key.
                this.WhenAnyValue (x => x.ViewModel!.UciModuleProxy.IsActive)
                    .Subscribe (isActive => this.ControlModule.SetResourceReference (BackgroundProperty, isActive ? ResourceKeys.Warning300 : ResourceKeys.Base400)).DisposeWith (disposable);
                this.WhenAnyValue (x => x.ViewModel).BindTo (this, x => x.DataContext).DisposeWith (disposable);
            });
        }
    }
}
