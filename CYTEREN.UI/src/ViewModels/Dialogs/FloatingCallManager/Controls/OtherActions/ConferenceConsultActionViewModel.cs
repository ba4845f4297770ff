using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions.Base;

namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions;

/// <summary>
/// Brings the held call and its consultation call together into a conference.
/// </summary>
public class ConferenceConsultActionViewModel : CallGroupInstantActionViewModel
{
    public ConferenceConsultActionViewModel(CallParticipant callParticipant, IPhoneService? phoneService = null)
        : base(callParticipant, phoneService)
    {
    }

    public override void Execute()
    {
        PhoneService.TransferToConferenceConsultationCall(CallParticipant.CallParticipantId);
    }
}
