using System;
using System.ComponentModel;
using DynamicData.Binding;
using CYTEREN.Domain.Models.Uci.FunctionKeys;

namespace CYTEREN.UI.Models.Proxies;

/// <summary>
/// Wraps a function key for binding; the values are read through from the key, and each change the
/// key announces is announced again here until the proxy is disposed.
/// </summary>
public class UciFunctionKeyProxy : AbstractNotifyPropertyChanged, IDisposable
{
    private readonly UciFunctionKey _uciFunctionKey;

    public string Id => _uciFunctionKey.Id;

    public string Name => _uciFunctionKey.Name;

    public UciFunctionKeyType KeyType => _uciFunctionKey.KeyType;

    public UciFunctionKeyState State => _uciFunctionKey.State;

    public UciFunctionKeyProxy(UciFunctionKey uciFunctionKey)
    {
        _uciFunctionKey = uciFunctionKey;
        _uciFunctionKey.PropertyChanged += UciFunctionKeyOnPropertyChanged;
    }

    private void UciFunctionKeyOnPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        OnPropertyChanged(e.PropertyName);
    }

    public void Dispose()
    {
        _uciFunctionKey.PropertyChanged -= UciFunctionKeyOnPropertyChanged;
    }
}
