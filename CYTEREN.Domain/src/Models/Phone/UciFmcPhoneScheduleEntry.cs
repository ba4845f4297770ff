/*
 * Wraps a server FMC schedule entry in settable day flags and time strings, and keeps a private
 * snapshot of the values it started with. Both public constructors fill the fields first and then
 * copy them into _origin through the private constructor. IsEqualOrigin can then tell an edited
 * entry from an untouched one. ToFmcScheduleEntry turns the current values back into a server
 * entry, as UciFmcPhone.ToFmcPhone does for each schedule.
 */
using de.cyteren.integration.uci.java.v30.types;

namespace CYTEREN.Domain.Models.Phone;

/// <summary>
/// When an FMC phone rings along: the days of the week and the time span of the day, as the server
/// writes times (for example "08:00"). IsEqualOrigin tells whether the values are still those the
/// entry was made with.
/// </summary>
public class UciFmcPhoneScheduleEntry
{
    /// <summary>
    /// Snapshot of the starting values; it is null only on a snapshot itself, because the private
    /// constructor does not set it.
    /// </summary>
    private readonly UciFmcPhoneScheduleEntry? _origin;

    public bool Monday { get; set; }
    public bool Tuesday { get; set; }
    public bool Wednesday { get; set; }
    public bool Thursday { get; set; }
    public bool Friday { get; set; }
    public bool Saturday { get; set; }
    public bool Sunday { get; set; }
    public string TimeBegin { get; set; } = string.Empty;
    public string TimeEnd { get; set; } = string.Empty;

    public UciFmcPhoneScheduleEntry()
    {
        // A new entry's origin holds the defaults: all days false and both times empty.
        _origin = new UciFmcPhoneScheduleEntry(this);
    }

    public UciFmcPhoneScheduleEntry(FmcScheduleEntry scheduleEntry)
    {
        Monday = scheduleEntry.isMonday();
        Tuesday = scheduleEntry.isTuesday();
        Wednesday = scheduleEntry.isWednesday();
        Thursday = scheduleEntry.isThursday();
        Friday = scheduleEntry.isFriday();
        Saturday = scheduleEntry.isSaturday();
        Sunday = scheduleEntry.isSunday();
        TimeBegin = scheduleEntry.getTimeBegin() ?? string.Empty;
        TimeEnd = scheduleEntry.getTimeEnd() ?? string.Empty;
        // Taken after the fields are filled, so the origin equals the server's values, with null
        // times stored as empty strings.
        _origin = new UciFmcPhoneScheduleEntry(this);
    }

    /// <summary>
    /// Copies the values only and leaves _origin null, so taking a snapshot does not recurse.
    /// </summary>
    private UciFmcPhoneScheduleEntry(UciFmcPhoneScheduleEntry source)
    {
        Monday = source.Monday;
        Tuesday = source.Tuesday;
        Wednesday = source.Wednesday;
        Thursday = source.Thursday;
        Friday = source.Friday;
        Saturday = source.Saturday;
        Sunday = source.Sunday;
        TimeBegin = source.TimeBegin;
        TimeEnd = source.TimeEnd;
    }

    public bool IsEqualOrigin()
    {
        // Strings compare by value, so a begin time changed from "08:00" and back to "08:00" still
        // counts as equal.
        return _origin is null
               || (Monday == _origin.Monday && Tuesday == _origin.Tuesday && Wednesday == _origin.Wednesday
                   && Thursday == _origin.Thursday && Friday == _origin.Friday && Saturday == _origin.Saturday
                   && Sunday == _origin.Sunday && TimeBegin == _origin.TimeBegin && TimeEnd == _origin.TimeEnd);
    }

    public FmcScheduleEntry ToFmcScheduleEntry()
    {
        var scheduleEntry = new FmcScheduleEntry();
        scheduleEntry.setMonday(Monday);
        scheduleEntry.setTuesday(Tuesday);
        scheduleEntry.setWednesday(Wednesday);
        scheduleEntry.setThursday(Thursday);
        scheduleEntry.setFriday(Friday);
        scheduleEntry.setSaturday(Saturday);
        scheduleEntry.setSunday(Sunday);
        scheduleEntry.setTimeBegin(TimeBegin);
        scheduleEntry.setTimeEnd(TimeEnd);
        return scheduleEntry;
    }
}
