/*
 * Binds one participant row on activation. The display name is bound one way. The selection is
 * bound two way, so ticking the box sets the view model's IsSelected, and a change in the view
 * model ticks or clears the box.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Widgets.Chat.Dialogs.Controls;

namespace CYTEREN.UI.Views.Widgets.Chat.Dialogs.Controls;

/// <summary>
/// One chat participant in the group chat tab, ticked to take part.
/// </summary>
public partial class AddTemporaryMultiUserChatSessionEntityFieldView : ReactiveUserControl<AddTemporaryMultiUserChatSessionEntityFieldViewModel>
{
    public AddTemporaryMultiUserChatSessionEntityFieldView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, viewModel => viewModel!.DisplayName, view => view.TextBlockDisplayName.Text)
                .DisposeWith(disposable);

            this.Bind(ViewModel, viewModel => viewModel!.IsSelected, view => view.CheckBoxIsSelected.IsChecked)
                .DisposeWith(disposable);
        });
    }
}
