using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions.Base;

namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions;

/// <summary>
/// Connects the held call and its consultation call with each other; the user leaves both.
/// </summary>
public class TransferConsultActionViewModel : CallGroupInstantActionViewModel
{
    public TransferConsultActionViewModel(CallParticipant callParticipant, IPhoneService? phoneService = null)
        : base(callParticipant, phoneService)
    {
    }

    public override void Execute()
    {
        PhoneService.TransferConsultationCall(CallParticipant.CallParticipantId);
    }
}
