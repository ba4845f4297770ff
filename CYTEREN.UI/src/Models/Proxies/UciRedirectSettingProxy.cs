/*
 * Wraps one redirect setting for binding. Every value is read straight from the wrapped setting,
 * and each change it announces is forwarded under the same property name. Dispose removes that
 * subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DynamicData.Binding;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Uci.Redirect;

namespace CYTEREN.UI.Models.Proxies;

/// <summary>
/// Bindable view over one redirect setting; the setting is updated in place by the service and
/// each of its property changes is raised again here until Dispose.
/// </summary>
public class UciRedirectSettingProxy : AbstractNotifyPropertyChanged, IDisposable
{
    private readonly UciRedirectSetting _uciRedirectSetting;

    /// <summary>
    /// Each proxy property has the same name as the setting's property, so a forwarded name lands
    /// on the matching binding.
    /// </summary>
    public string CalledNumber => _uciRedirectSetting.CalledNumber;

    public bool IsGroupRedirect => _uciRedirectSetting.IsGroupRedirect;

    public UciRedirectSettingType UciRedirectType => _uciRedirectSetting.UciRedirectType;

    public bool IsEnabled => _uciRedirectSetting.IsEnabled;

    public string Destination => _uciRedirectSetting.Destination;

    public UciRedirectSettingDestinationType DestinationType => _uciRedirectSetting.DestinationType;

    /// <summary>
    /// The setting's own list is returned, so changes made to its items raise nothing here unless
    /// the setting itself reports them.
    /// </summary>
    public List<UciMailbox> Mailboxes => _uciRedirectSetting.Mailboxes;

    public UciRedirectSettingProxy(UciRedirectSetting uciRedirectSetting)
    {
        _uciRedirectSetting = uciRedirectSetting;
        _uciRedirectSetting.PropertyChanged += OnUciRedirectSettingPropertyChanged;
    }

    /// <summary>
    /// Returns the wrapped instance itself. Changes made on it appear through this proxy and are
    /// raised again.
    /// </summary>
    public UciRedirectSetting GetUciRedirectSetting()
    {
        return _uciRedirectSetting;
    }

    private void OnUciRedirectSettingPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // The name is passed on unchanged, with no check that the proxy has such a property.
        OnPropertyChanged(e.PropertyName);
    }

    public void Dispose()
    {
        // Without this, the setting's event would keep a reference to the proxy and go on
        // forwarding changes.
        _uciRedirectSetting.PropertyChanged -= OnUciRedirectSettingPropertyChanged;
    }
}
