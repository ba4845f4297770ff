/*
 * Holds the two chat-notification switches. On activation they are copied from
 * SettingsManager.Settings, IsChanged compares them with the stored values, and SaveAsync writes
 * them back before the base save.
 */
using System.Reactive.Disposables;
using System.Threading.Tasks;
using ReactiveUI;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Common.Base;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
using CYTEREN.Localization;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Chat.Controls;

public class SettingsChatNotificationsViewModel : SettingsSectionViewModel
{
    #region Properties

    public override SettingsSection SettingsSection { get; } = SettingsSection.ChatNotifications;

    public bool ShowNotificationOnNewChatMessage { get; set; }

    public bool PlaySoundOnNewChatMessage { get; set; }

    #endregion

    #region Constructors

    public SettingsChatNotificationsViewModel()
    {
        Anchor = new AnchorViewModel(LocalizationResource.CommonNotifications, ImageManager.GetIconUri("bell.svg"));

        // Reloading on each activation means the switches always start from the saved settings,
        // and changes not yet saved are dropped.
        this.WhenActivated((CompositeDisposable disposable) =>
        {
            ShowNotificationOnNewChatMessage = SettingsManager.Settings.ShowNotificationOnNewChatMessage;
            PlaySoundOnNewChatMessage        = SettingsManager.Settings.PlaySoundOnNewChatMessage;
        });
    }

    #endregion

    #region Methods

    /// <summary>
    /// This section's own values are checked first, and base.IsChanged is asked only when both
    /// match.
    /// </summary>
    public override bool IsChanged()
    {
        if (ShowNotificationOnNewChatMessage != SettingsManager.Settings.ShowNotificationOnNewChatMessage) { return true; }

        if (PlaySoundOnNewChatMessage != SettingsManager.Settings.PlaySoundOnNewChatMessage) { return true; }

        if (base.IsChanged()) { return true; }

        return false;
    }

    /// <summary>
    /// The values are assigned before base.SaveAsync is awaited, so whatever the base save does
    /// already sees them.
    /// </summary>
    public override async Task SaveAsync()
    {
        SettingsManager.Settings.ShowNotificationOnNewChatMessage = ShowNotificationOnNewChatMessage;
        SettingsManager.Settings.PlaySoundOnNewChatMessage        = PlaySoundOnNewChatMessage;

        await base.SaveAsync();
    }

    #endregion
}
