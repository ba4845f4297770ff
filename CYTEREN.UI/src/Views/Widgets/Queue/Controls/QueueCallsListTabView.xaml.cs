using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Widgets.Queue.Controls;

namespace CYTEREN.UI.Views.Widgets.Queue.Controls
{
    /// <summary>
    /// The received or missed calls of the queue; each row can call back, get a comment or be
    /// marked as called back.
    /// </summary>
    public partial class QueueCallsListTabView
    {
        public QueueCallsListTabView ()
        {
            InitializeComponent ();
            this.WhenActivated (disposable =>
            {
                this.OneWayBind (ViewModel, viewModel => viewModel.CallListEntries, view => view.ItemsControlCallListEntries.ItemsSource).DisposeWith (disposable);
                this.WhenAnyValue (x => x.ViewModel).BindTo (this, x => x.DataContext).DisposeWith (disposable);
            });
        }
    }
}
