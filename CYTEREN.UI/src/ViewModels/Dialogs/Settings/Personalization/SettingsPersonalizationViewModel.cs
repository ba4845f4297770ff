/*
 * Groups the display and hot key sections under the personalization category, with its title,
 * description and icon.
 */
namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Personalization
{
  using System;
  using System.Collections.Generic;
  using CYTEREN.Localization;
  using CYTEREN.UI.Models.Dialogs.Settings;
  using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
  using CYTEREN.UI.ViewModels.Dialogs.Settings.Personalization.Controls;
  using CYTEREN.UI.Various;

  public class SettingsPersonalizationViewModel : SettingsCategoryViewModel
  {
    public override SettingsCategory SettingsCategory => SettingsCategory.Personalization;

    public override string Title => LocalizationResource.SettingsPersonalizationTitle;

    public override string Description => LocalizationResource.SettingsPersonalizationDescription;

    public override Uri ImageUri => ImageManager.GetIconUri("paint_roller.svg");

    public SettingsPersonalizationViewModel(SettingsViewModel settingsViewModel)
      : base(settingsViewModel)
    {
      // The list order sets the section order. The hot key section resolves its service from the
      // locator, because none is passed here.
      SettingSections = new List<SettingsSectionViewModel>
      {
        new SettingsPersonalizationDisplayViewModel(),
        new SettingsPersonalizationHotKeysViewModel(),
      };
    }
  }
}
