/*
 * Base for widget view models; ErrorOccured is a reactive flag that raises change notifications.
 */
using ReactiveUI.Fody.Helpers;
using CYTEREN.UI.Models;

namespace CYTEREN.UI.ViewModels.Widgets.Base;

public abstract class WidgetViewModel : DisposableReactiveObject
{
    [Reactive] public bool ErrorOccured { get; set; }
}
