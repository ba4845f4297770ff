/*
 * Builds the browser category of the settings dialog with a fixed title, description and icon. It
 * holds two sections in display order: web URLs first, then door cameras.
 */
using System;
using System.Collections.Generic;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Controls.Selector.ItemsProviders;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Browser.Controls;
using CYTEREN.Localization;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Browser;

public class SettingsBrowserViewModel : SettingsCategoryViewModel
{
    #region Properties

    public override SettingsCategory SettingsCategory { get; } = SettingsCategory.Browser;

    public override string Title => LocalizationResource.CommonBrowser;

    public override string Description => LocalizationResource.SettingsBrowserDescription;

    public override Uri ImageUri => ImageManager.GetIconUri("browser.svg");

    #endregion

    #region Constructors

    public SettingsBrowserViewModel(SettingsViewModel settingsViewModel) : base(settingsViewModel)
    {
        // Both sections are created without a service argument, so each one resolves
        // IWebViewService from the Splat locator itself.
        SettingSections = new List<SettingsSectionViewModel>
        {
            new SettingsBrowserUrlsViewModel(),
            new SettingsBrowserDoorCamerasViewModel()
        };
    }

    #endregion
}
