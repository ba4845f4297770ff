using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Widgets.Queue.Controls;

namespace CYTEREN.UI.Views.Widgets.Queue.Controls
{
    /// <summary>
    /// One tab per choice of the queue calls (waiting calls, received, missed); the first is
    /// selected.
    /// </summary>
    public partial class QueueCallsView
    {
        public QueueCallsView ()
        {
            InitializeComponent ();
            this.WhenActivated (disposable =>
            {
                this.OneWayBind (ViewModel, viewModel => viewModel.QueueCallsChoices, view => view.TabControlQueueCalls.ItemsSource).DisposeWith (disposable);
                TabControlQueueCalls.SelectedIndex = 0;
            });
        }
    }
}
