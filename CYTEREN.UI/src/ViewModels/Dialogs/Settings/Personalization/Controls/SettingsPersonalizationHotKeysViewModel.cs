/*
 * Edits four global hot keys through the hot key service. Each activation reloads them from the
 * service. IsChanged asks the service whether any of them differs from what it holds. After a
 * save, the four are handed back, stored and registered again.
 */
namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Personalization.Controls
{
  using System.Reactive.Disposables;
  using System.Threading.Tasks;
  using CYTEREN.Localization;
  using CYTEREN.UI.Controls;
  using CYTEREN.UI.Models.Dialogs.Settings;
  using CYTEREN.UI.Services.Interfaces;
  using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
  using CYTEREN.UI.ViewModels.Controls;
  using CYTEREN.UI.Various;
  using ReactiveUI;
  using Splat;

  public class SettingsPersonalizationHotKeysViewModel : SettingsSectionViewModel
  {
    private readonly IHotKeyService _hotKeyService;

    public override SettingsSection SettingsSection => SettingsSection.PersonalizationHotKeys;

    public HotKey DialSelectedNumberHotKey { get; set; }

    public HotKey DialNumberFromClipboardHotKey { get; set; }

    public HotKey AcceptSoftphoneCallHotKey { get; set; }

    public HotKey DisconnectCurrentCallHotKey { get; set; }

    public SettingsPersonalizationHotKeysViewModel(IHotKeyService hotKeyService = null)
    {
      // An injected service takes precedence; otherwise the one registered in Splat's locator is
      // used.
      _hotKeyService = hotKeyService ?? Locator.Current.GetService<IHotKeyService>();

      Anchor = new AnchorViewModel(LocalizationResource.SettingsPersonalizationHotkeys, ImageManager.GetIconUri("gear.svg"));

      // Reloading on activation drops edits that were not saved before the dialog was left.
      this.WhenActivated((CompositeDisposable disposable) =>
      {
        DialSelectedNumberHotKey = _hotKeyService.GetHotkey(HotKeyType.DialSelectedNumber);
        DialNumberFromClipboardHotKey = _hotKeyService.GetHotkey(HotKeyType.DialNumberFromClipboard);
        AcceptSoftphoneCallHotKey = _hotKeyService.GetHotkey(HotKeyType.AcceptSoftphoneCall);
        DisconnectCurrentCallHotKey = _hotKeyService.GetHotkey(HotKeyType.DisconnectCurrentCall);
      });
    }

    /// <summary>
    /// Stops at the first changed key. base.IsChanged is reached only when all four are unchanged.
    /// </summary>
    public override bool IsChanged()
    {
      if (_hotKeyService.IsHotkeyChanged(DialSelectedNumberHotKey))
      {
        return true;
      }

      if (_hotKeyService.IsHotkeyChanged(DialNumberFromClipboardHotKey))
      {
        return true;
      }

      if (_hotKeyService.IsHotkeyChanged(AcceptSoftphoneCallHotKey))
      {
        return true;
      }

      if (_hotKeyService.IsHotkeyChanged(DisconnectCurrentCallHotKey))
      {
        return true;
      }

      return base.IsChanged();
    }

    /// <summary>
    /// Order matters: all four keys are replaced before SaveHotkeys stores them and
    /// ReRegisterHotkeys applies them, so both steps work on the new set.
    /// </summary>
    protected override Task DoAfterSave()
    {
      _hotKeyService.ReplaceHotkey(DialSelectedNumberHotKey);
      _hotKeyService.ReplaceHotkey(DialNumberFromClipboardHotKey);
      _hotKeyService.ReplaceHotkey(AcceptSoftphoneCallHotKey);
      _hotKeyService.ReplaceHotkey(DisconnectCurrentCallHotKey);

      _hotKeyService.SaveHotkeys();
      _hotKeyService.ReRegisterHotkeys();

      // The work is synchronous, so a completed task is returned.
      return Task.CompletedTask;
    }
  }
}
