/*
 * Sets up the Chat page of the settings dialog. It passes the parent settings view model to the
 * shared category base and fills SettingSections with notification, file-receiving and status
 * section view models, in that order. It also supplies the page's category, localized title and
 * description, and icon.
 */
using CYTEREN.Localization;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Chat.Controls;
using System;
using System.Collections.Generic;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Chat
{
    public class SettingsChatViewModel : SettingsCategoryViewModel
    {
        public SettingsChatViewModel(SettingsViewModel settingsViewModel) : base(settingsViewModel)
        {
            // A new list and new section instances are built for each page instance, so no section
            // object is shared with another page.
            SettingSections = new List<SettingsSectionViewModel>()
            {
                new SettingsChatNotificationsViewModel(),
                new SettingsChatReceiveFilesViewModel(),
                new SettingsChatStatusViewModel(),
            };
        }

        public override Models.Dialogs.Settings.SettingsCategory SettingsCategory => Models.Dialogs.Settings.SettingsCategory.Chat;
        public override string Title => LocalizationResource.CommonChat;
        public override string Description => LocalizationResource.SettingsChatDescription;

        public override Uri ImageUri => Various.ImageManager.GetIconUri("chat.svg");
    }
}
