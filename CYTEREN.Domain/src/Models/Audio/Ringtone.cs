namespace CYTEREN.Domain.Models.Audio;

/// <summary>
/// A sound file that can be played as ringtone. A built-in ringtone is named by its file name; a
/// custom one, added by the user, by its full path.
/// </summary>
public class Ringtone
{
    public string FilePath { get; }

    public bool IsCustom { get; }

    public Ringtone(string filePath, bool isCustom = false)
    {
        FilePath = filePath;
        IsCustom = isCustom;
    }
}
