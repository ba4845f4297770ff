using System;
using System.ComponentModel;
using DynamicData.Binding;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci.UserState;

namespace CYTEREN.UI.Models.Proxies;

/// <summary>
/// Wraps a user state for binding; the values are read through from the state, and each change the
/// state announces is announced again here until the proxy is disposed.
/// </summary>
public class UciUserStateProxy : AbstractNotifyPropertyChanged, IDisposable
{
    private readonly UciUserState _uciUserState;

    public int AccountId => _uciUserState.AccountId;

    public TelephonyUserState TelephonyState => _uciUserState.TelephonyState;

    public XmppPresenceState ChatPresence => _uciUserState.ChatPresence;

    public string ChatPresenceMessage => _uciUserState.ChatPresenceMessage;

    public string AvatarHash => _uciUserState.AvatarHash;

    public bool DoNotDisturb => _uciUserState.DoNotDisturb;

    public bool RedirectAlways => _uciUserState.RedirectAlways;

    public UciUserStateProxy(UciUserState uciUserState)
    {
        _uciUserState = uciUserState;
        _uciUserState.PropertyChanged += UciUserStateOnPropertyChanged;
    }

    private void UciUserStateOnPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        OnPropertyChanged(e.PropertyName);
    }

    public void Dispose()
    {
        _uciUserState.PropertyChanged -= UciUserStateOnPropertyChanged;
    }
}
