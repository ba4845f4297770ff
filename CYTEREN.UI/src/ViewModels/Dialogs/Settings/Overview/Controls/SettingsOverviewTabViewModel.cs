/*
 * Holds a fixed snapshot of one settings category's identity, title, description and icon for an
 * overview tile.
 */
namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Overview.Controls
{
  using System;
  using CYTEREN.UI.Models.Dialogs.Settings;
  using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;

  public class SettingsOverviewTabViewModel
  {
    public SettingsCategory SettingsCategory { get; }

    public string Title { get; }

    public string Description { get; }

    public Uri ImageUri { get; }

    /// <summary>
    /// Values are read once here, so later changes to the category's properties are not seen.
    /// </summary>
    public SettingsOverviewTabViewModel(SettingsCategoryViewModel settingsCategoryViewModel)
    {
      SettingsCategory = settingsCategoryViewModel.SettingsCategory;
      Title = settingsCategoryViewModel.Title;
      Description = settingsCategoryViewModel.Description;
      ImageUri = settingsCategoryViewModel.ImageUri;
    }
  }
}
