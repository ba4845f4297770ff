/*
 * Lets the user choose a display number from the phone service's available numbers. Each
 * activation fetches the current display number id and the list, marks the matching entry as
 * selected and publishes the list, and deactivation clears both. IsChanged finds the selected
 * entry and caches it, and DoAfterSave sends the cached entry's id to the service, so IsChanged
 * must run before the save for anything to be sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using NLog;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using SolvaRia.Utils.Utils;
using CYTEREN.Domain.Models;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
using CYTEREN.UI.ViewModels.Controls;
using Splat;
using CYTEREN.Utils;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Telephony.Controls;

public class SettingsTelephonyDisplayNumberViewModel : SettingsSectionViewModel
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    #region private fields

    private readonly IUciPhoneService _uciPhoneService;
    /// <summary>
    /// Id reported by the service at load time, the baseline IsChanged compares against.
    /// </summary>
    private string _primaryPhoneNumberId;
    private PhoneNumberInfo _selectedDisplayNumber;

    #endregion

    public override SettingsSection SettingsSection => SettingsSection.TelephonyDisplayNumber;

    [Reactive] public List<PhoneNumberInfo> PhoneNumberInfos { get; set; }

    public SettingsTelephonyDisplayNumberViewModel(IUciPhoneService uciPhoneService = null)
    {
        _uciPhoneService = uciPhoneService ?? Locator.Current.GetService<IUciPhoneService>();

        Anchor = new AnchorViewModel(LocalizationResource.SettingsTelephonyDisplayNumber,
            ImageManager.GetIconUri("display_number.svg"));

        this.WhenActivated(disposable =>
        {
            LoadDisplayNumbers();
            Disposable.Create(() =>
            {
                _primaryPhoneNumberId = null;
                PhoneNumberInfos = null;
            }).DisposeWith(disposable);
        });
    }

    #region SettingsSectionViewModel

    public override bool IsChanged()
    {
        // One selected entry is expected: none leaves the cache null and reports no change, and
        // more than one makes SingleOrDefault throw.
        _selectedDisplayNumber = PhoneNumberInfos?.SingleOrDefault(displayNumber => displayNumber.IsSelected);
        return _selectedDisplayNumber is not null
               && !Equals(_primaryPhoneNumberId, _selectedDisplayNumber.NumberId);
    }

    protected override async Task DoAfterSave()
    {
        if (_selectedDisplayNumber is not null) await _uciPhoneService.SetDisplayNumberIdAsync(_selectedDisplayNumber.NumberId);
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Runs fire-and-forget from activation, so exceptions are caught and logged here instead of
    /// reaching a caller.
    /// </summary>
    private async void LoadDisplayNumbers()
    {
        try
        {
            _primaryPhoneNumberId = await _uciPhoneService?.GetDisplayNumberIdAsync();
            var displayNumbers = await (_uciPhoneService?.GetAvailableDisplayNumbersAsync());
            displayNumbers.ForEach(displayNumber =>
            {
                // With no matching id nothing starts selected.
                if (displayNumber.NumberId.Equals(_primaryPhoneNumberId)) displayNumber.IsSelected = true;
            });
            PhoneNumberInfos = displayNumbers;
        }
        catch (Exception ex)
        {
            Logger.Error(ex);
        }
    }

    #endregion
}
