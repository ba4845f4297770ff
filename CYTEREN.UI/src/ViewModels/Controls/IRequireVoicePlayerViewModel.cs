namespace CYTEREN.UI.ViewModels.Controls
{
    using System;
    using Domain.Models.Uci.Lists;

    /// <summary>
    /// The owner of a <see cref="VoicePlayerViewModel"/>: tells the player which voicemail or
    /// recorded call to play.
    /// </summary>
    public interface IRequireVoicePlayerViewModel
    {
        /// <summary>
        /// False when the owner has no current voicemail; a null folder is looked up by id and
        /// received date.
        /// </summary>
        bool TryGetVoiceMailInfo(out string voiceMailId, out DateTime voiceMailTimestamp, out UciVoiceFolder? uciVoiceFolder, out bool isRecordedCall);
    }
}
