using System;
using DynamicData.Binding;
using CYTEREN.Domain.Models.Audio;

namespace CYTEREN.UI.Models.Proxies;

/// <summary>
/// One ringtone as the settings list shows it; the values read straight through to the ringtone.
/// </summary>
public class RingtoneProxy : AbstractNotifyPropertyChanged, IDisposable
{
    public Ringtone Ringtone { get; }

    public string FilePath => Ringtone.FilePath;

    public bool IsCustom => Ringtone.IsCustom;

    public RingtoneProxy(Ringtone ringtone)
    {
        Ringtone = ringtone;
    }

    public void Dispose()
    {
    }
}
