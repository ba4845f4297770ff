using Splat;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Services.Phone.Interfaces;

namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions.Base;

/// <summary>
/// A call group action that opens no menu: selecting it runs it at once on the participant.
/// </summary>
public abstract class CallGroupInstantActionViewModel
{
    protected IPhoneService PhoneService { get; }

    protected CallParticipant CallParticipant { get; }

    protected CallGroupInstantActionViewModel(CallParticipant callParticipant, IPhoneService? phoneService = null)
    {
        CallParticipant = callParticipant;
        PhoneService = phoneService ?? Locator.Current.GetService<IPhoneService>()!;
    }

    public abstract void Execute();
}
