using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Widgets.Chat.Controls;

namespace CYTEREN.UI.Views.Widgets.Chat.Controls;

/// <summary>
/// A running file transfer: the file, its progress, and for an incoming file the buttons to receive
/// or reject it.
/// </summary>
public partial class ChatFileTransferView : ReactiveUserControl<ChatFileTransferViewModel>
{
    public ChatFileTransferView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, viewModel => viewModel!.FileName, view => view.TextBlockFileName.Text)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel!.Progress, view => view.ProgressBarProgress.Value)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, viewModel => viewModel!.CommandReceiveFile, view => view.ButtonReceiveFile)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, viewModel => viewModel!.CommandRejectFile, view => view.ButtonRejectFile)
                .DisposeWith(disposable);
        });
    }
}
