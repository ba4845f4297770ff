/*
 * Wires the chat status preset list and the form for new presets to the view model while active.
 * The preset list and the status options are filled one way, the selected preset, the selected
 * status and the new message text are bound two-way, and the create button runs its command.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.FocusArea.Controls;

namespace CYTEREN.UI.Views.FocusArea.Controls;

/// <summary>
/// The chat status presets: a picked preset becomes the own chat status; below the list a new
/// preset is made from a status and a message.
/// </summary>
public partial class ChatStatusPresetsView : ReactiveUserControl<ChatStatusPresetsViewModel>
{
    public ChatStatusPresetsView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, viewModel => viewModel.ChatStatusPresets, view => view.ListBoxChatStatusPresets.ItemsSource)
                .DisposeWith(disposable);

            // Two-way, so picking a row sets SelectedChatStatusPreset, and the view model can also
            // set or clear the selection.
            this.Bind(ViewModel, viewModel => viewModel.SelectedChatStatusPreset, view => view.ListBoxChatStatusPresets.SelectedItem)
                .DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel.ChatStatusOptions, view => view.ComboBoxChatStatusOptions.ItemsSource)
                .DisposeWith(disposable);

            this.Bind(ViewModel, viewModel => viewModel.SelectedChatStatusOption, view => view.ComboBoxChatStatusOptions.SelectedItem)
                .DisposeWith(disposable);

            this.Bind(ViewModel, viewModel => viewModel.NewChatStatusMessage, view => view.TextBoxNewChatStatusMessage.Text)
                .DisposeWith(disposable);

            // The extra argument passes the currently selected status option as the command
            // parameter on each click.
            this.BindCommand(ViewModel, viewModel => viewModel.CommandCreateChatStatusPreset, view => view.ButtonCreateChatStatusPreset,
                    viewModel => viewModel.SelectedChatStatusOption)
                .DisposeWith(disposable);
        });
    }
}
