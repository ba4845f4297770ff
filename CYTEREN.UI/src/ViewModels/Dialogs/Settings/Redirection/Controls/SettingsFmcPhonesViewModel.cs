/*
 * Manages the list of FMC phones in the settings dialog: it loads them from the phone service when
 * the view activates, wraps each in a row view model, and tracks phones the user deletes. A
 * SourceList of phone objects is the single source, and a DynamicData pipeline turns each phone
 * into a SettingsFmcPhoneSettingViewModel, binds the rows to FmcPhoneSettings and disposes a row
 * once its phone leaves the list. Creating a row adds a blank phone to the source, and deleting
 * moves the phone into a pending-deletion list. On save, every remaining row's edits are written
 * through the service, and the pending deletions are sent after them.
 */
using System.Reactive.Disposables;
using System.Collections.ObjectModel;
using System.Reactive;
using DynamicData;
using ReactiveUI;
using Splat;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
using CYTEREN.Utils;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Redirection.Controls;

public class SettingsFmcPhonesViewModel : SettingsSectionViewModel
{
    private readonly IUciFmcPhoneService _uciFmcPhoneService;

    #region Fields

    /// <summary>
    /// Phones removed since the last load; they count as a change in IsChanged, are deleted through
    /// the service in DoAfterSave and are cleared only when the list is reloaded.
    /// </summary>
    private readonly List<UciFmcPhone> _deletedFmcPhones;
    private readonly ReadOnlyObservableCollection<SettingsFmcPhoneSettingViewModel> _fmcPhoneSettings;
    private readonly IDisposable _fmcPhoneSettingsSubscribe;
    private readonly SourceList<UciFmcPhone> _sourceFmcPhones;

    #endregion

    private bool _disposed;

    public override SettingsSection SettingsSection => SettingsSection.FmcPhones;

    public ReadOnlyObservableCollection<SettingsFmcPhoneSettingViewModel> FmcPhoneSettings => _fmcPhoneSettings;
    public ReactiveCommand<Unit, Unit> CommandCreateFmcPhoneSetting { get; }

    public SettingsFmcPhonesViewModel(IUciFmcPhoneService uciFmcPhoneService = null)
    {
        // Without an injected service, the one registered in Splat's locator is used.
        _uciFmcPhoneService = uciFmcPhoneService ?? Locator.Current.GetService<IUciFmcPhoneService>();

        Anchor = new AnchorViewModel(LocalizationResource.CommonFmcPhones, ImageManager.GetIconUri("ifmc.svg"));

        // On activation
        this.WhenActivated((CompositeDisposable disposable) => { SetFmcPhonesAsync().Await(); });

        #region FmcPhoneSettings

        _deletedFmcPhones = [];
        _sourceFmcPhones = new SourceList<UciFmcPhone>();

        // Transform passes this instance as the parent so that each row's delete command can reach
        // DeleteFmcPhone; Bind keeps FmcPhoneSettings in source order; DisposeMany disposes rows
        // whose phone is removed, including all of them when a reload clears the list.
        _fmcPhoneSettingsSubscribe = _sourceFmcPhones
                                     .Connect()
                                     .Transform(uciFmcPhone => new SettingsFmcPhoneSettingViewModel(this, uciFmcPhone))
                                     .Bind(out _fmcPhoneSettings)
                                     .DisposeMany()
                                     .Subscribe();

        #endregion

        CommandCreateFmcPhoneSetting = ReactiveCommand.Create(CreateFmcPhoneSetting);
    }

    public override bool IsChanged()
    {
        // The section counts as changed if any row reports an edit or if at least one phone is
        // waiting to be deleted.
        return FmcPhoneSettings.Select(x => x.IsChanged()).Any(isChanged => isChanged)
               || _deletedFmcPhones.Any();
    }

    /// <summary>
    /// Removing the phone from the source makes DisposeMany dispose the calling row, so that
    /// removal comes after the phone is recorded.
    /// </summary>
    public void DeleteFmcPhone(UciFmcPhone uciFmcPhone)
    {
        _deletedFmcPhones.Add(uciFmcPhone);
        _sourceFmcPhones.Remove(uciFmcPhone);
    }

    /// <summary>
    /// Saves run one at a time in list order, and every remaining row is saved whether or not it
    /// changed, new blank phones included; if an await throws, the later saves and all the
    /// deletions are skipped.
    /// </summary>
    protected override async Task DoAfterSave()
    {
        foreach (SettingsFmcPhoneSettingViewModel fmcPhoneSetting in FmcPhoneSettings)
        {
            await _uciFmcPhoneService.SaveFmcPhoneAsync(fmcPhoneSetting.UpdateUciFmcPhone());
        }

        foreach (UciFmcPhone uciFmcPhone in _deletedFmcPhones)
        {
            await _uciFmcPhoneService.DeleteFmcPhoneAsync(uciFmcPhone);
        }
    }

    #region Helpers

    private async Task SetFmcPhonesAsync()
    {
        var fmcPhones = await _uciFmcPhoneService.GetFmcPhonesAsync(true);

        // A null result leaves the current list and pending deletions untouched; an empty result
        // clears them.
        if (fmcPhones is not null)
        {
            _deletedFmcPhones.Clear();

            // Edit sends the clear and the refill as one change set, so the old rows are disposed
            // and a row is built for each loaded phone in a single update.
            _sourceFmcPhones.Edit(innerList =>
            {
                innerList.Clear();
                innerList.AddRange(fmcPhones);
            });
        }
    }

    private void CreateFmcPhoneSetting()
    {
        // The blank phone becomes a row through the pipeline and is sent to the service on save
        // like any other row.
        _sourceFmcPhones.Add(new UciFmcPhone());
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                // The subscription is disposed first, so the pipeline, and the rows through
                // DisposeMany, are released before the source list is.
                _fmcPhoneSettingsSubscribe?.Dispose();
                CommandCreateFmcPhoneSetting?.Dispose();
                _sourceFmcPhones?.Dispose();
                _deletedFmcPhones?.Clear();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
