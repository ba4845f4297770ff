using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Widgets.Queue.Controls;

namespace CYTEREN.UI.Views.Widgets.Queue.Controls
{
    /// <summary>
    /// One agent: the agent's status field and, while the agent has one, the queue call.
    /// </summary>
    public partial class QueueAgentView
    {
        public QueueAgentView ()
        {
            InitializeComponent ();
            this.WhenActivated (disposable =>
            {
                this.OneWayBind (ViewModel, viewModel => viewModel.QueueAgentEntityStatusFieldViewModel, view => view.ContentControlEntityStatusField.ViewModel).DisposeWith (disposable);
                this.OneWayBind (ViewModel, viewModel => viewModel.QueueCallViewModel, view => view.ContentControlQueueCall.ViewModel).DisposeWith (disposable);
            });
        }
    }
}
