/*
 * A serializable value type that pairs a hot-key action with a key and a set of modifiers. It
 * renders the key combination, and separately the action, as localized text. Equality and hashing
 * use all three fields.
 */
using Key = System.Windows.Input.Key;
using ModifierKeys = System.Windows.Input.ModifierKeys;
using Res = CYTEREN.Localization.LocalizationResource;

namespace CYTEREN.UI.Controls;

[Serializable]
public struct HotKey : IEquatable<HotKey>
{
    public HotKeyType HotKeyType { get; set; }
    public Key Key { get; set; }
    public ModifierKeys Modifiers { get; set; }

    public HotKey( HotKeyType hotKeyType, Key key, ModifierKeys modifiers )
    {
        this.HotKeyType = hotKeyType;
        this.Key = key;
        this.Modifiers = modifiers;
    }

    public string GetHotKeyText()
    {
        // The placeholder appears only when both key and modifiers are None. Control with Key.None
        // still renders as the Control label followed by " + None".
        if( Key == Key.None && Modifiers == ModifierKeys.None )
        {
            return $"< {Res.SettingsBasicsHotKeysNone} >";
        }

        var sb = new StringBuilder();

        // Modifiers always appear in the fixed order Control, Alt, Shift, whatever order they were
        // combined in. Other flags, such as Windows, are not shown.
        if( Modifiers.HasFlag( ModifierKeys.Control ) )
        {
            sb.Append( $"{Res.SettingsBasicsHotKeysKeyControl} + " );
        }

        if( Modifiers.HasFlag( ModifierKeys.Alt ) )
        {
            sb.Append( $"{Res.SettingsBasicsHotKeysKeyAlt} + " );
        }

        if( Modifiers.HasFlag( ModifierKeys.Shift ) )
        {
            sb.Append( $"{Res.SettingsBasicsHotKeysKeyShift} + " );
        }

        // The key is written by its enum name, not as a localized label.
        sb.Append( $"{Key}" );

        return sb.ToString();
    }

    public override string ToString()
    {
        var sb = new StringBuilder();

        // An action type with no case here produces an empty string.
        switch( HotKeyType )
        {
            case HotKeyType.DialSelectedString:

                sb.Append( Res.SettingsBasicsHotkeysDialNumber );
                break;

            case HotKeyType.DialClipboardString:

                sb.Append( Res.SettingsBasicsHotkeysDialNumberClipboard );
                break;

            case HotKeyType.AcceptCall:

                sb.Append( Res.SettingsBasicsHotkeysAcceptCall );
                break;

            case HotKeyType.DisconnectCall:

                sb.Append( Res.SettingsBasicsHotkeysDisconnectCall );
                break;

            case HotKeyType.SearchBlf:

                sb.Append( Res.CommonSearchContact );
                break;
        }

        return sb.ToString();
    }

    public bool Equals( HotKey other )
    {
        return this.HotKeyType == other.HotKeyType && Key == other.Key && Modifiers == other.Modifiers;
    }

    public override bool Equals( object obj )
    {
        return obj is HotKey h && Equals( h );
    }

    public override int GetHashCode()
    {
        // The multiplications by 397 may wrap on overflow; unchecked stops them throwing in
        // checked builds. The hash mixes the same three fields that Equals compares.
        unchecked
        {
            var hashCode = (int) HotKeyType;
            hashCode = (hashCode * 397) ^ (int) Key;
            hashCode = (hashCode * 397) ^ (int) Modifiers;
            return hashCode;
        }
    }
}
