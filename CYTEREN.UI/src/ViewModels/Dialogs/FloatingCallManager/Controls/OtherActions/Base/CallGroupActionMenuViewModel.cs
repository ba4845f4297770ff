using CYTEREN.UI.Models;

namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions.Base;

/// <summary>
/// The menu that a call group opens below its action buttons when an action is selected; the call
/// group disposes it when another action is selected or the group goes away.
/// </summary>
public abstract class CallGroupActionMenuViewModel : DisposableReactiveObject
{
}
