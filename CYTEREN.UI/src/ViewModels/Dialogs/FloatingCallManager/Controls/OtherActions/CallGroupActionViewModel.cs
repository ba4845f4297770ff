/*
 * Describes one entry in a call group's action menu: a title, an icon URI, the ParticipantAction
 * it triggers and a caller-given Position. The constructor uses an explicit title or image name
 * when one is given. Otherwise it maps the action to a localized title and a built-in SVG icon
 * name.
 */
using System;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Calls;
using CYTEREN.UI.Various;

namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions;

public class CallGroupActionViewModel
{
    public string Title { get; }
    public Uri? ImageUri { get; }
    public ParticipantAction ParticipantAction { get; }
    public int Position { get; }

    public CallGroupActionViewModel(ParticipantAction participantAction, int position,
        string? title = null, string imageName = "")
    {
        // Only null triggers the lookup; an empty string passed as the title is kept as it is.
        Title = title ?? GetTitle(participantAction);
        ImageUri = GetImageUri(participantAction, imageName);
        ParticipantAction = participantAction;
        Position = position;
    }

    private string GetTitle(ParticipantAction participantAction)
    {
        switch (participantAction)
        {
            // Conference and ConferenceConsult share both this title and the meeting icon.
            case ParticipantAction.Conference:
            case ParticipantAction.ConferenceConsult:
                return LocalizationResource.CommonConference;
            case ParticipantAction.Chat:
                return LocalizationResource.CommonChat;
            case ParticipantAction.Forward:
                return LocalizationResource.CommonRedirection;
            case ParticipantAction.Hold:
                return LocalizationResource.CallActionHold;
            case ParticipantAction.Extras:
                return LocalizationResource.CallActionExtras;
            case ParticipantAction.Voicemail:
                return LocalizationResource.CommonVoicemail;
            case ParticipantAction.TransferConsult:
                return LocalizationResource.CallActionTransferConsult;
            // Any action not listed above gets an empty title.
            default:
                return string.Empty;
        }
    }

    private Uri? GetImageUri(ParticipantAction participantAction, string imageName = "")
    {
        // A caller-supplied image name always overrides the action's default icon.
        if (!string.IsNullOrEmpty(imageName))
        {
            return ImageManager.GetIconUri(imageName);
        }
        
        switch (participantAction)
        {
            case ParticipantAction.Conference:
            case ParticipantAction.ConferenceConsult:
                imageName = "meeting.svg";
                break;
            case ParticipantAction.Chat:
                imageName = "chat.svg";
                break;
            case ParticipantAction.Forward:
            // Forward and TransferConsult share the redirect icon, although their titles differ.
            case ParticipantAction.TransferConsult:
                imageName = "redirect.svg";
                break;
            case ParticipantAction.Hold:
                imageName = "hold.svg";
                break;
            case ParticipantAction.Extras:
                imageName = "dotted_horizontal.svg";
                break;
            case ParticipantAction.Voicemail:
                imageName = "voicemail.svg";
                break;
        }

        // For an action with no case above, imageName is still empty when it is passed here.
        return ImageManager.GetIconUri(imageName);
    }
}
