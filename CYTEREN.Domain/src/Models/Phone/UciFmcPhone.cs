using de.cyteren.integration.uci.java.v30.types;
using ArrayList = java.util.ArrayList;

namespace CYTEREN.Domain.Models.Phone;

/// <summary>
/// An FMC phone: a mobile number that rings along with the user's calls after Delay seconds, while
/// Active and within its schedules; with ConfirmByDtmf the call has to be taken by a key press. A
/// new phone has FmcId 0 until the server saved it.
/// </summary>
public class UciFmcPhone
{
    public int FmcId { get; }
    public int TelephoneId { get; }
    public string Number { get; set; } = string.Empty;
    public int Delay { get; set; }
    public bool Active { get; set; }
    public bool ConfirmByDtmf { get; set; }
    public List<UciFmcPhoneScheduleEntry> Schedules { get; set; } = new();

    public UciFmcPhone()
    {
    }

    public UciFmcPhone(FmcPhone fmcPhone)
    {
        FmcId = fmcPhone.getFmcId();
        TelephoneId = fmcPhone.getTelephoneId();
        Number = fmcPhone.getNumber() ?? string.Empty;
        Delay = fmcPhone.getDelay();
        Active = fmcPhone.isActive();
        ConfirmByDtmf = fmcPhone.isConfirm();
        var schedules = fmcPhone.getSchedules();
        for (var i = 0; i < (schedules?.size() ?? 0); i++)
        {
            if (schedules!.get(i) is FmcScheduleEntry scheduleEntry)
            {
                Schedules.Add(new UciFmcPhoneScheduleEntry(scheduleEntry));
            }
        }
    }

    /// <summary>
    /// The server's FMC phone with the current values.
    /// </summary>
    public FmcPhone ToFmcPhone()
    {
        var fmcPhone = new FmcPhone();
        fmcPhone.setFmcId(FmcId);
        fmcPhone.setTelephoneId(TelephoneId);
        fmcPhone.setNumber(Number);
        fmcPhone.setDelay(Delay);
        fmcPhone.setActive(Active);
        fmcPhone.setConfirm(ConfirmByDtmf);
        var schedules = new ArrayList();
        Schedules.ForEach(schedule => schedules.add(schedule.ToFmcScheduleEntry()));
        fmcPhone.setSchedules(schedules);
        return fmcPhone;
    }
}
