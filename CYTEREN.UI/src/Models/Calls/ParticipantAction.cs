namespace CYTEREN.UI.Models.Calls;

/// <summary>
/// The actions that a call group offers for its participant, each shown as one button.
/// </summary>
public enum ParticipantAction
{
    Conference,
    ConferenceConsult,
    Chat,
    Forward,
    Hold,
    Extras,
    Voicemail,
    TransferConsult
}
