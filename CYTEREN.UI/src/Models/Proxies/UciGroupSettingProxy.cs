using System;
using DynamicData.Binding;
using CYTEREN.Domain.Models.Uci.Group;

namespace CYTEREN.UI.Models.Proxies;

/// <summary>
/// Read-only view over one group setting. The service replaces the setting when the log-on state
/// changes, so the values read straight through.
/// </summary>
public class UciGroupSettingProxy : AbstractNotifyPropertyChanged, IDisposable
{
    public UciGroupSetting UciGroupSetting { get; }

    public string GroupId => UciGroupSetting.GroupId;

    public string Name => UciGroupSetting.Name;

    public bool IsLoggedOn => UciGroupSetting.IsLoggedOn;

    public UciGroupSettingProxy(UciGroupSetting uciGroupSetting)
    {
        UciGroupSetting = uciGroupSetting;
    }

    public void Dispose()
    {
    }
}
