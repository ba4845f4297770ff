using CYTEREN.UI.Controls;

namespace CYTEREN.UI.Services.Interfaces;

/// <summary>
/// Loads, saves and registers the global hot keys.
/// </summary>
public interface IHotKeyService
{
    HotKey GetHotkey(HotKeyType hotKeyType);

    bool IsHotkeyChanged(HotKey hotKey);

    void ReplaceHotkey(HotKey hotKey);

    void SaveHotkeys();

    void RegisterHotkeys(bool registerPremiumHotkeys);

    void ReRegisterHotkeys();

    void UnregisterHotKeys();
}
