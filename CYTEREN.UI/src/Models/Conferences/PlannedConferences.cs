/*
 * A mutable data holder for a planned conference: lead, start date and time, and name.
 */
using System;

namespace CYTEREN.UI.Models.Conferences;

class PlannedConferences
{
    public string? ConferenceLead { get; set; }
    public DateTime DateAndTime { get; set; }
    public string? ConferenceName { get; set; }
}
