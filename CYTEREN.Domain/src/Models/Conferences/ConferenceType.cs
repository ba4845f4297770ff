namespace CYTEREN.Domain.Models.Conferences;

/// <summary>
/// Which conferences the conferences widget lists: those still to come or running, or the
/// terminated ones.
/// </summary>
public enum ConferenceType
{
    Active,
    Terminated
}
