/*
 * Base for the dialog's tabs; each tab supplies its own header Title.
 */
using CYTEREN.UI.Models;

namespace CYTEREN.UI.ViewModels.Widgets.Chat.Dialogs.Controls;

public abstract class AddChatSessionTabViewModel : DisposableReactiveObject
{
    public abstract string Title { get; }
}
