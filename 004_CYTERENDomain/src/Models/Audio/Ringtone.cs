namespace CYTEREN.Domain.Models.Audio;

/// <summary>
/// A sound file that can be played as ringtone.
/// </summary>
public class Ringtone
{
    public string FilePath { get; }

    public Ringtone(string filePath)
    {
        FilePath = filePath;
    }
}
