/*
 * Describes the Redirection category of the settings dialog: its category key, localized title,
 * description and icon are fixed overrides, and its constructor passes the parent settings view
 * model to the base class and fills the section list.
 */
using System;
using System.Collections.Generic;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Redirection.Controls;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Redirection;

public class SettingsRedirectionViewModel : SettingsCategoryViewModel
{
    public override SettingsCategory SettingsCategory => SettingsCategory.Redirection;
    public override string Title => LocalizationResource.CommonRedirectionPlural;
    public override string Description => LocalizationResource.SettingsRedirectionDescription;
    public override Uri ImageUri => ImageManager.GetIconUri("redirect.svg");

    public SettingsRedirectionViewModel(SettingsViewModel settingsViewModel) : base(settingsViewModel)
    {
        // The three sections are built with their parameterless constructors, fresh for each
        // category instance.
        SettingSections = new List<SettingsSectionViewModel>()
        {
            new SettingsVoicemailViewModel(),
            new SettingsRedirectionsViewModel(),
            new SettingsFmcPhonesViewModel()
        };
    }
}
