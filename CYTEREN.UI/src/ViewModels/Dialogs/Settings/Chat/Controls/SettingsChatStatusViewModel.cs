/*
 * Edits the chat status settings: three automatic messages, four auto-away triggers and the IM
 * provider switch. Activation copies all eight values from SettingsManager.Settings, and IsChanged
 * compares each with the stored one. SaveAsync writes all eight back, and DoAfterSave then calls
 * UpdateIdleTime on the status service.
 */
using System.Reactive.Disposables;
using System.Threading.Tasks;
using ReactiveUI;
using Splat;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Common.Base;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
using CYTEREN.Localization;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Chat.Controls;

public class SettingsChatStatusViewModel : SettingsSectionViewModel
{
    #region Variables

    private readonly IStatusService _statusService;

    #endregion

    #region Properties

    public override SettingsSection SettingsSection { get; } = SettingsSection.ChatStatus;

    /// <summary>
    /// Until the first activation these strings are null despite the non-nullable type, since the
    /// null! initializer only suppresses the nullable warning.
    /// </summary>
    public string AutoAwayMessage { get; set; } = null!;

    public string AutoPresenceOutlookMeetingMessage { get; set; } = null!;

    public string AutoPresenceOfflineMessage { get; set; } = null!;

    public bool AutoAwayIdle { get; set; }

    public bool AutoAwayScreenSaver { get; set; }

    public bool AutoAwayComputerLocked { get; set; }

    public bool AutoAwayOutlookMeeting { get; set; }

    public bool IsImProviderActivated { get; set; }

    #endregion

    #region Methods

    public SettingsChatStatusViewModel(IStatusService? statusService = null)
    {
        // Without an argument the service is resolved from Locator.Current.
        _statusService = statusService ?? Locator.Current.GetService<IStatusService>();

        Anchor = new AnchorViewModel(LocalizationResource.CommonStatus, ImageManager.GetIconUri("chat_status_away.svg"));

        // Runs on each activation, so the fields always restart from the stored settings and
        // unsaved edits are lost.
        this.WhenActivated((CompositeDisposable disposable) =>
        {
            AutoAwayMessage = SettingsManager.Settings.AutoAwayMessage;
            AutoPresenceOutlookMeetingMessage = SettingsManager.Settings.AutoPresenceOutlookMeetingMessage;
            AutoPresenceOfflineMessage = SettingsManager.Settings.AutoPresenceOfflineMessage;
            AutoAwayIdle = SettingsManager.Settings.AutoAwayIdle;
            AutoAwayScreenSaver = SettingsManager.Settings.AutoAwayScreenSaver;
            AutoAwayComputerLocked = SettingsManager.Settings.AutoAwayComputerLocked;
            AutoAwayOutlookMeeting = SettingsManager.Settings.AutoAwayOutlookMeeting;
            IsImProviderActivated = SettingsManager.Settings.IsImProviderActivated;
        });
    }

    /// <summary>
    /// The string checks use ordinal value equality, so a stored null message against an empty
    /// field counts as a change. Checks stop at the first difference, and base.IsChanged runs only
    /// when all eight values match.
    /// </summary>
    public override bool IsChanged()
    {
        if (AutoAwayMessage != SettingsManager.Settings.AutoAwayMessage) return true;

        if (AutoPresenceOutlookMeetingMessage != SettingsManager.Settings.AutoPresenceOutlookMeetingMessage) return true;

        if (AutoPresenceOfflineMessage != SettingsManager.Settings.AutoPresenceOfflineMessage) return true;

        if (AutoAwayIdle != SettingsManager.Settings.AutoAwayIdle) return true;

        if (AutoAwayScreenSaver != SettingsManager.Settings.AutoAwayScreenSaver) return true;

        if (AutoAwayComputerLocked != SettingsManager.Settings.AutoAwayComputerLocked) return true;

        if (AutoAwayOutlookMeeting != SettingsManager.Settings.AutoAwayOutlookMeeting) return true;

        if (IsImProviderActivated != SettingsManager.Settings.IsImProviderActivated) return true;

        if (base.IsChanged()) return true;

        return false;
    }

    /// <summary>
    /// All eight values are assigned before the base save is awaited.
    /// </summary>
    public override async Task SaveAsync()
    {
        SettingsManager.Settings.AutoAwayMessage = AutoAwayMessage;
        SettingsManager.Settings.AutoPresenceOutlookMeetingMessage = AutoPresenceOutlookMeetingMessage;
        SettingsManager.Settings.AutoPresenceOfflineMessage = AutoPresenceOfflineMessage;
        SettingsManager.Settings.AutoAwayIdle = AutoAwayIdle;
        SettingsManager.Settings.AutoAwayScreenSaver = AutoAwayScreenSaver;
        SettingsManager.Settings.AutoAwayComputerLocked = AutoAwayComputerLocked;
        SettingsManager.Settings.AutoAwayOutlookMeeting = AutoAwayOutlookMeeting;
        SettingsManager.Settings.IsImProviderActivated = IsImProviderActivated;

        await base.SaveAsync();
    }

    /// <summary>
    /// UpdateIdleTime is a synchronous call made before the base task is returned, so it finishes
    /// before any base after-save work starts.
    /// </summary>
    protected override Task DoAfterSave()
    {
        _statusService.UpdateIdleTime();

        return base.DoAfterSave();
    }

    #endregion
}
