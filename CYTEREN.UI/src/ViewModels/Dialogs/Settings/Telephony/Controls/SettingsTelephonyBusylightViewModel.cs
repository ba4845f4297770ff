/*
 * Edits a single on/off setting for the busylight: activation copies the stored flag into
 * UseKuandoBusyLight, IsChanged compares the two, SaveAsync writes the flag back, and DoAfterSave
 * passes it to the busylight service.
 */
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
using CYTEREN.UI.Various;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Telephony.Controls;

public class SettingsTelephonyBusylightViewModel : SettingsSectionViewModel
{
    private readonly IBusyLightService? _busyLightService;

    public SettingsTelephonyBusylightViewModel(
        IBusyLightService? busyLightService = null)
    {
        _busyLightService = busyLightService ?? Locator.Current.GetService<IBusyLightService>();

        Anchor = new AnchorViewModel(LocalizationResource.SettingsTelephonyBusylight, ImageManager.GetIconUri("busylight.svg"));

        this.WhenActivated((CompositeDisposable disposable) =>
                           {
                               // The flag is reloaded on every activation, so a toggle that was
                               // not saved is reset when the view is shown again.
                               UseKuandoBusyLight = SettingsManager.Settings.UseKuandoBusyLight;
                           });
    }

    #region Properties

    public override SettingsSection SettingsSection => SettingsSection.TelephonyBusylight;

    /// <summary>
    /// Raises a change notification, so setting it in code refreshes bindings.
    /// </summary>
    [Reactive]
    public bool UseKuandoBusyLight
    {
        get; set;
    }

    #endregion

    #region Public and private methods

    public override bool IsChanged()
    {
        // Only this flag is compared here; if it matches the stored value, the base class decides
        // whether anything else changed.
        if (UseKuandoBusyLight != SettingsManager.Settings.UseKuandoBusyLight)
        {
            return true;
        }

        return base.IsChanged();
    }

    public override async Task SaveAsync()
    {
        SettingsManager.Settings.UseKuandoBusyLight = UseKuandoBusyLight;

        await base.SaveAsync();
    }

    protected override Task DoAfterSave()
    {
        // The service gets the view model's value, which matches the stored setting once SaveAsync
        // has written it.
        _busyLightService!.UseKuandoBusyLight = UseKuandoBusyLight;

        return Task.CompletedTask;
    }

    #endregion
}
