using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Widgets.Queue.Controls;

namespace CYTEREN.UI.Views.Widgets.Queue.Controls
{
    /// <summary>
    /// The calls waiting in the queue; each row's button takes that call.
    /// </summary>
    public partial class QueueCallsQueueTabView
    {
        public QueueCallsQueueTabView ()
        {
            InitializeComponent ();
            this.WhenActivated (disposable =>
            {
                this.OneWayBind (ViewModel, viewModel => viewModel.UciQueueCalls, view => view.ItemsControlQueueCalls.ItemsSource).DisposeWith (disposable);
                this.WhenAnyValue (x => x.ViewModel).BindTo (this, x => x.DataContext).DisposeWith (disposable);
            });
        }
    }
}
