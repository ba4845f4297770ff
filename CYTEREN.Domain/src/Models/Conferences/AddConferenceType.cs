namespace CYTEREN.Domain.Models.Conferences;

/// <summary>
/// What the conference dialog does: create a new conference, edit one, or start from a copy of
/// one.
/// </summary>
public enum AddConferenceType
{
    NewConference,
    EditConference,
    Duplicate
}
