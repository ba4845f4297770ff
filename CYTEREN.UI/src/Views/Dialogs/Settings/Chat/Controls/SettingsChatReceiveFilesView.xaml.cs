using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Chat.Controls;

namespace CYTEREN.UI.Views.Dialogs.Settings.Chat.Controls;

/// <summary>
///     Interaction logic for SettingsChatReceiveFilesView.xaml
/// </summary>
public partial class SettingsChatReceiveFilesView : ReactiveUserControl<SettingsChatReceiveFilesViewModel>
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="SettingsChatReceiveFilesView" /> class.
    /// </summary>
    public SettingsChatReceiveFilesView()
    {
        InitializeComponent();

        //Setup bindings here. This is necessary to disconect the ViewModels when the dialog is closed!
        this.WhenActivated(disposable =>
        {
            // The Change button runs the view model's directory command and follows that command's
            // CanExecute state.
            this.BindCommand(ViewModel, viewModel => viewModel.CommandChangeReceiveFilesDirectory,
                    view => view.ButtonChangeReceiveFilesDirectory)
                .DisposeWith(disposable);
            // The folder path is bound two-way. Text typed here goes straight into
            // ReceivedFilesFolder, and a folder picked through the command shows up here.
            this.Bind(ViewModel, viewModel => viewModel.ReceivedFilesFolder,
                    view => view.TextBoxReceivedFilesFolder.Text)
                .DisposeWith(disposable);
        });
    }
}
