/*
 * Shows six queue figures from the view model, each in its own text block: callers in queue, free
 * agents, missed, unanswered and total calls, and average waiting time. The bindings exist only
 * while the view is active.
 */
using System.Windows;
using System.Windows.Controls;
using System.Reactive.Disposables;
using ReactiveUI;
using System.Reactive.Linq;
using CYTEREN.UI.ViewModels.Widgets.Queue.Controls;
using CYTEREN.UI.Views.Widgets.Queue.Controls;

namespace CYTEREN.UI.Views.Widgets.Queue.Controls
{
    public partial class QueueStatisticsView
    {
        public QueueStatisticsView ()
        {
            InitializeComponent ();
            // Every binding is added to the activation disposable, so a deactivated view stops
            // following view model changes.
            this.WhenActivated (disposable =>
            {
                // Values that are not strings reach Text through ReactiveUI's binding type
                // converters.
                this.OneWayBind (ViewModel, viewModel => viewModel.CallersInQueue, view => view.TextBlockCallersInQueue.Text).DisposeWith (disposable);
                this.OneWayBind (ViewModel, viewModel => viewModel.FreeAgents, view => view.TextBlockFreeAgents.Text).DisposeWith (disposable);
                this.OneWayBind (ViewModel, viewModel => viewModel.MissedCalls, view => view.TextBlockMissedCalls.Text).DisposeWith (disposable);
                this.OneWayBind (ViewModel, viewModel => viewModel.UnansweredCalls, view => view.TextBlockUnansweredCalls.Text).DisposeWith (disposable);
                this.OneWayBind (ViewModel, viewModel => viewModel.AverageWaitingTime, view => view.TextBlockAverageWaitingTime.Text).DisposeWith (disposable);
                this.OneWayBind (ViewModel, viewModel => viewModel.TotalCalls, view => view.TextBlockTotalCalls.Text).DisposeWith (disposable);
            });
        }
    }
}
