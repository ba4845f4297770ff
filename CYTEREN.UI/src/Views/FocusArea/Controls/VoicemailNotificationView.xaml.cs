/*
 * Code-behind for a ReactiveUI user control that only loads its XAML and sets up no bindings or
 * activation logic.
 */
using ReactiveUI;

using CYTEREN.UI.ViewModels.FocusArea.Controls;

namespace CYTEREN.UI.Views.FocusArea.Controls;

public partial class VoicemailNotificationView : ReactiveUserControl<VoicemailNotificationViewModel>
{
    public VoicemailNotificationView()
    {
        this.InitializeComponent();
    }
}
