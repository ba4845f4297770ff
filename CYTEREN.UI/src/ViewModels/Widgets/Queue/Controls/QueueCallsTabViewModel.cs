/*
 * Base for the queue widget's tabs: each one is disposable and supplies its own title.
 */
using CYTEREN.UI.Models;

namespace CYTEREN.UI.ViewModels.Widgets.Queue.Controls;

public abstract class QueueCallsTabViewModel : DisposableReactiveObject
{
    public abstract string Title { get; }
}
