/*
 * Binds a voicemail notification to the shared notification view model, which resolves its
 * notification service from Splat's Locator because none is passed.
 */
using CYTEREN.UI.Models.Notifications;
using CYTEREN.UI.ViewModels.FocusArea.Controls.Base;

namespace CYTEREN.UI.ViewModels.FocusArea.Controls;

public class VoicemailNotificationViewModel : NotificationViewModel<VoicemailNotification>
{
    public VoicemailNotificationViewModel(VoicemailNotification voicemailNotification)
        : base(voicemailNotification)
    {
    }
}
