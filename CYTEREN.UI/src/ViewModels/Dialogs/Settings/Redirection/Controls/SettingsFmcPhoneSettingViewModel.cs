/*
 * Holds an editable copy of one FMC phone's settings for a settings row, compares it with the
 * phone object it was built from, and writes the edits back into that object. The constructor
 * copies the number, delay, active flag, DTMF confirmation and schedule list; the commands add or
 * remove schedule entries locally and pass deletion of the whole phone to the parent list view
 * model. The parent calls IsChanged to find unsaved edits and UpdateUciFmcPhone on save; until
 * that call the phone's own fields are not written.
 */
using System.Collections.ObjectModel;
using System.Reactive;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.UI.Models;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Redirection.Controls;

public class SettingsFmcPhoneSettingViewModel : DisposableReactiveObject
{
    /// <summary>
    /// The phone the edits started from; IsChanged compares against it and UpdateUciFmcPhone writes
    /// into it, so it is both the baseline and the save target.
    /// </summary>
    private readonly UciFmcPhone _uciFmcPhone;
    private bool _disposed;

    [Reactive] public string Number { get; set; }

    [Reactive] public int Delay { get; set; }

    [Reactive] public bool IsEnabled { get; set; }

    [Reactive] public bool ConfirmByDtmf { get; set; }

    [Reactive] public ObservableCollection<UciFmcPhoneScheduleEntry> Schedules { get; set; }

    public ReactiveCommand<Unit, Unit> CommandDeleteFmcPhone { get; }
    public ReactiveCommand<Unit, Unit> CommandCreateFmcPhoneSchedule { get; }
    public ReactiveCommand<UciFmcPhoneScheduleEntry, Unit> CommandDeleteFmcPhoneSchedule { get; }

    public SettingsFmcPhoneSettingViewModel(SettingsFmcPhonesViewModel settingsFmcPhonesViewModel, UciFmcPhone uciFmcPhone)
    {
        _uciFmcPhone = uciFmcPhone;

        Number = uciFmcPhone.Number;
        Delay = uciFmcPhone.Delay;
        IsEnabled = uciFmcPhone.Active;
        ConfirmByDtmf = uciFmcPhone.ConfirmByDtmf;
        // A new collection is built from the phone's schedules, so adding or removing rows here
        // leaves the phone's own list alone until UpdateUciFmcPhone replaces it.
        Schedules = new ObservableCollection<UciFmcPhoneScheduleEntry>(uciFmcPhone.Schedules);

        // The parent records the phone for deletion and removes it from its source list, and its
        // DisposeMany then disposes this row.
        CommandDeleteFmcPhone = ReactiveCommand.Create(() => { settingsFmcPhonesViewModel.DeleteFmcPhone(uciFmcPhone); });
        CommandCreateFmcPhoneSchedule = ReactiveCommand.Create(() => { Schedules.Add(new UciFmcPhoneScheduleEntry()); });
        CommandDeleteFmcPhoneSchedule = ReactiveCommand.Create<UciFmcPhoneScheduleEntry>(uciFmcPhoneScheduleEntry => { Schedules.Remove(uciFmcPhoneScheduleEntry); });
    }

    /// <summary>
    /// Returns true at the first field that differs, so a delay edited from 10 to 20 returns true
    /// without the schedules being compared.
    /// </summary>
    public bool IsChanged()
    {
        if (Number != _uciFmcPhone.Number)
        {
            return true;
        }

        if (Delay != _uciFmcPhone.Delay)
        {
            return true;
        }

        if (IsEnabled != _uciFmcPhone.Active)
        {
            return true;
        }

        if (ConfirmByDtmf != _uciFmcPhone.ConfirmByDtmf)
        {
            return true;
        }

        // Added or removed schedules count, and changes inside an existing entry via IsEqualOrigin.
        if (!Schedules.SequenceEqual(_uciFmcPhone.Schedules) || Schedules.Any(schedule => !schedule.IsEqualOrigin()))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Because the edits go into the same object that IsChanged compares against, the scalar fields
    /// no longer count as changed after this call; ToList gives the phone a separate list from
    /// Schedules.
    /// </summary>
    public UciFmcPhone UpdateUciFmcPhone()
    {
        _uciFmcPhone.Number = Number;
        _uciFmcPhone.Delay = Delay;
        _uciFmcPhone.Active = IsEnabled;
        _uciFmcPhone.ConfirmByDtmf = ConfirmByDtmf;
        _uciFmcPhone.Schedules = Schedules.ToList();

        return _uciFmcPhone;
    }

    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                CommandDeleteFmcPhone?.Dispose();
                CommandCreateFmcPhoneSchedule?.Dispose();
                CommandDeleteFmcPhoneSchedule?.Dispose();
                Schedules = null;
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
