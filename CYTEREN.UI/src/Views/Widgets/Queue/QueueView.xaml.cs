using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Widgets.Queue;

namespace CYTEREN.UI.Views.Widgets.Queue
{
    /// <summary>
    /// The queue widget: its group (log on and off), statistics, agents and calls, each shown by
    /// the view of its view model.
    /// </summary>
    public partial class QueueView
    {
        public QueueView ()
        {
            InitializeComponent ();
            this.WhenActivated (disposable =>
            {
                this.OneWayBind (ViewModel, viewModel => viewModel.GroupViewModel, view => view.ContentControlGroup.ViewModel).DisposeWith (disposable);
                this.OneWayBind (ViewModel, viewModel => viewModel.QueueStatisticsViewModel, view => view.ContentControlStatistics.ViewModel).DisposeWith (disposable);
                this.OneWayBind (ViewModel, viewModel => viewModel.QueueAgentsViewModel, view => view.ContentControlAgents.ViewModel).DisposeWith (disposable);
                this.OneWayBind (ViewModel, viewModel => viewModel.QueueCallsViewModel, view => view.ContentControlCalls.ViewModel).DisposeWith (disposable);
                this.WhenAnyValue (x => x.ViewModel).BindTo (this, x => x.DataContext).DisposeWith (disposable);
            });
        }
    }
}
