/*
 * Describes the telephony category of the settings dialog. Fixed overrides supply its category
 * key, localized title and description, and its icon URI. The constructor passes the parent
 * settings view model to the base and fills SettingSections with the audio, ringtone,
 * display-number and busylight sections.
 */
using CYTEREN.Localization;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Telephony.Controls;
using System;
using System.Collections.Generic;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Telephony
{
    public class SettingsTelephonyViewModel : SettingsCategoryViewModel
    {
        public override SettingsCategory SettingsCategory => SettingsCategory.Telephony;

        public override string Title => LocalizationResource.SettingsTelephonyTitle;

        public override string Description => LocalizationResource.SettingsTelephonyDescription;

        public override Uri ImageUri => ImageManager.GetIconUri("telephone.svg", false);

        public SettingsTelephonyViewModel(SettingsViewModel settingsViewModel) : base(settingsViewModel)
        {
            // Each section is built here with no arguments, and the list holds them in the order
            // they are created.
            SettingSections = new List<SettingsSectionViewModel>
            {
                new SettingsTelephonyAudioViewModel(),
                new SettingsTelephonyRingtonesViewModel(),
                new SettingsTelephonyDisplayNumberViewModel(),
                new SettingsTelephonyBusylightViewModel()
            };
        }
    }
}
