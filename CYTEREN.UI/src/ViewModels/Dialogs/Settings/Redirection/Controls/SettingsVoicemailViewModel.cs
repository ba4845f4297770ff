/*
 * Offers two actions for the voicemail section: calling voicemail through the phone service and
 * opening the configured network host address.
 */
namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Redirection.Controls
{
  using System.Windows.Input;
  using CYTEREN.Domain.Models.Phone;
  using CYTEREN.Domain.Services.Phone.Interfaces;
  using CYTEREN.Localization;
  using CYTEREN.UI.Models.Dialogs.Settings;
  using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
  using CYTEREN.UI.ViewModels.Controls;
  using CYTEREN.UI.Various;
  using ReactiveUI;
  using CYTEREN.Utils;
  using Splat;

  public class SettingsVoicemailViewModel : SettingsSectionViewModel
  {
    private readonly IPhoneService _phoneService;

    public override SettingsSection SettingsSection => SettingsSection.Voicemail;

    public ICommand CallVoicemailCommand { get; }

    public ICommand OpenWebAppCommand { get; }

    public SettingsVoicemailViewModel(IPhoneService phoneService = null)
    {
      // Falls back to the phone service registered in Splat's locator when none is injected.
      _phoneService = phoneService ?? Locator.Current.GetService<IPhoneService>();

      Anchor = new AnchorViewModel(LocalizationResource.CommonVoicemail, ImageManager.GetIconUri("voicemail.svg"));

      CallVoicemailCommand = ReactiveCommand.Create(CallVoicemail);
      OpenWebAppCommand = ReactiveCommand.Create(OpenWebApp);
    }

    private void CallVoicemail()
    {
      // The event is tracked before the call is placed.
      TrackingUtils.TrackEvent(TrackedEvent.PhoneCallVoiceMail, "Source", "SettingsCallVoicemail");
      // Places the call with the fixed dial string, an empty second argument and the
      // automatic-internal source.
      _phoneService.PlaceCallWithPhone("*9", string.Empty, PhoneNumberSource.AutomaticInternal, "");
    }

    private void OpenWebApp()
    {
      // Opens the host value exactly as stored, with no path added.
      ProcessUtils.OpenUrl(SettingsManager.Settings.NetworkHost);
    }
  }
}
