namespace CYTEREN.Domain.Models.Conferences;

/// <summary>
/// How often a scheduled conference repeats. The values are those of
/// IO.Swagger.Model.ManagedConference.OccurrenceEnum, as RestManagedConference casts between them.
/// </summary>
public enum RestOccurence
{
    Once = 1,
    Daily = 2,
    Weekly = 3,
    Monthly = 4
}
