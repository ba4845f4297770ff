/*
 * Lists the modules of the current view model by feeding its Modules collection to the items
 * control. The bindings are created on activation and disposed on deactivation.
 */
using System.Windows;
using System.Windows.Controls;
using System.Reactive.Disposables;
using ReactiveUI;
using System.Reactive.Linq;
using CYTEREN.UI.ViewModels.Widgets.Modules;
using CYTEREN.UI.Views.Widgets.Modules;

namespace CYTEREN.UI.Views.Widgets.Modules
{
    public partial class ModulesView
    {
        public ModulesView ()
        {
            InitializeComponent ();
            this.WhenActivated (disposable => {
                this.OneWayBind (ViewModel, viewModel => viewModel.Modules, view => view.ItemsControlModules.ItemsSource).DisposeWith (disposable);
                // Mirrors ViewModel into DataContext so XAML bindings resolve against the same
                // view model.
                this.WhenAnyValue (x => x.ViewModel).BindTo (this, x => x.DataContext).DisposeWith (disposable);
            });
        }
    }
}
