using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Widgets.Queue.Controls;

namespace CYTEREN.UI.Views.Widgets.Queue.Controls
{
    /// <summary>
    /// The agents logged in to the queue; each agent is shown by its QueueAgentView.
    /// </summary>
    public partial class QueueAgentsView
    {
        public QueueAgentsView ()
        {
            InitializeComponent ();
            this.WhenActivated (disposable =>
            {
                this.OneWayBind (ViewModel, viewModel => viewModel.QueueAgentViewModels, view => view.ItemsControlAgents.ItemsSource).DisposeWith (disposable);
            });
        }
    }
}
