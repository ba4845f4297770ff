/*
 * Lists the groups of the current view model by feeding its Groups collection to the items control
 * while the view is active.
 */
using System.Windows;
using System.Windows.Controls;
using System.Reactive.Disposables;
using ReactiveUI;
using System.Reactive.Linq;
using CYTEREN.UI.ViewModels.Widgets.Groups;
using CYTEREN.UI.Views.Widgets.Groups;

namespace CYTEREN.UI.Views.Widgets.Groups
{
    public partial class GroupsView
    {
        public GroupsView ()
        {
            InitializeComponent ();
            this.WhenActivated (disposable => {
                this.OneWayBind (ViewModel, viewModel => viewModel.Groups, view => view.ItemsControlGroups.ItemsSource).DisposeWith (disposable);
                // Mirrors ViewModel into DataContext so XAML bindings resolve against the same
                // view model that the code bindings use.
                this.WhenAnyValue (x => x.ViewModel).BindTo (this, x => x.DataContext).DisposeWith (disposable);
            });
        }
    }
}
