/*
 * Edits the display settings: theme, language, minimized start, tray minimizing and topmost
 * window. Each activation copies the current values from SettingsManager.Settings into the
 * properties. IsChanged compares them back field by field, and SaveAsync writes them all to the
 * settings before the base save runs.
 */
namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Personalization.Controls
{
  using System.Collections.Generic;
  using System.Globalization;
  using System.Reactive.Disposables;
  using System.Threading.Tasks;
  using CYTEREN.Localization;
  using CYTEREN.UI.Models;
  using CYTEREN.UI.Models.Dialogs.Settings;
  using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
  using CYTEREN.UI.ViewModels.Controls;
  using CYTEREN.UI.Helper;
  using CYTEREN.UI.Various;
  using ReactiveUI;

  public class SettingsPersonalizationDisplayViewModel : SettingsSectionViewModel
  {
    public override SettingsSection SettingsSection => SettingsSection.PersonalizationDisplay;

    /// <summary>
    /// Nullable. IsChanged counts null as a change whenever the stored theme differs from null, and
    /// SaveAsync stores null as default(Theme).
    /// </summary>
    public Theme? SelectedTheme { get; set; }

    public CultureInfo SelectedCulture { get; set; }

    /// <summary>
    /// The languages the program is translated into (see Settings.GetDefaultLanguageCode).
    /// </summary>
    public List<CultureInfo> Cultures { get; } = new() { new CultureInfo("de"), new CultureInfo("en"), new CultureInfo("fr") };

    public bool StartMinimized { get; set; }

    public bool MinimizeToTrayIcon { get; set; }

    public bool ShowWindowTopmost { get; set; }

    public SettingsPersonalizationDisplayViewModel()
    {
      Anchor = new AnchorViewModel(LocalizationResource.CommonDisplay, ImageManager.GetIconUri("pen.svg"));

      // Runs on every activation, so edits left unsaved from an earlier visit are replaced by the
      // stored values.
      this.WhenActivated((CompositeDisposable disposable) =>
      {
        SelectedTheme = SettingsManager.Settings.Theme;
        SelectedCulture = SettingsManager.Settings.Culture;
        StartMinimized = SettingsManager.Settings.StartMinimized;
        MinimizeToTrayIcon = SettingsManager.Settings.MinimizeToTrayIcon;
        ShowWindowTopmost = SettingsManager.Settings.Topmost;
      });
    }

    public override bool IsChanged()
    {
      if (SelectedTheme != SettingsManager.Settings.Theme)
      {
        return true;
      }

      // The static Equals handles null on either side and calls CultureInfo.Equals otherwise.
      if (!Equals(SelectedCulture, SettingsManager.Settings.Culture))
      {
        return true;
      }

      if (StartMinimized != SettingsManager.Settings.StartMinimized)
      {
        return true;
      }

      if (MinimizeToTrayIcon != SettingsManager.Settings.MinimizeToTrayIcon)
      {
        return true;
      }

      if (ShowWindowTopmost != SettingsManager.Settings.Topmost)
      {
        return true;
      }

      // The base check is reached only when none of the five fields differ.
      return base.IsChanged();
    }

    public override async Task SaveAsync()
    {
      // All five values are written even if only one changed.
      SettingsManager.Settings.Theme = SelectedTheme.GetValueOrDefault();
      SettingsManager.Settings.Culture = SelectedCulture;
      SettingsManager.Settings.StartMinimized = StartMinimized;
      SettingsManager.Settings.MinimizeToTrayIcon = MinimizeToTrayIcon;
      SettingsManager.Settings.Topmost = ShowWindowTopmost;
      // The main window follows at once, as it takes the setting at its start.
      WindowHelper.MainWindow?.Topmost = ShowWindowTopmost;

      // The base save runs last, once the settings object holds the new values.
      await base.SaveAsync();
    }
  }
}
