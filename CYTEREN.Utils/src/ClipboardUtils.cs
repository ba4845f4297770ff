#if WINDOWS
using System.Runtime.InteropServices;
using System.Windows;

namespace CYTEREN.Utils;

/// <summary>
/// The clipboard and keyboard state as the UI's copy and call actions use them.
/// </summary>
public static partial class ClipboardUtils
{
    [DllImport("user32.dll")]
    private static extern short GetAsyncKeyState(int virtualKey);

    private const byte VirtualKeyControl = 0x11;
    private const byte VirtualKeyC = 0x43;
    private const uint KeyEventKeyUp = 0x0002;

    [DllImport("user32.dll", EntryPoint = "keybd_event")]
    private static extern void KeyboardEvent(byte virtualKey, byte scanCode, uint flags, System.UIntPtr extraInfo);

    /// <summary>
    /// The text on the clipboard as a string to dial, empty when there is none. For another
    /// application its selection is first copied to the clipboard by a pressed Ctrl+C.
    /// </summary>
    public static string GetDialStringFromClipboard(bool fromOtherApplication)
    {
        if (fromOtherApplication)
        {
            KeyboardEvent(VirtualKeyControl, 0, 0, System.UIntPtr.Zero);
            KeyboardEvent(VirtualKeyC, 0, 0, System.UIntPtr.Zero);
            KeyboardEvent(VirtualKeyC, 0, KeyEventKeyUp, System.UIntPtr.Zero);
            KeyboardEvent(VirtualKeyControl, 0, KeyEventKeyUp, System.UIntPtr.Zero);
            // The other application copies on its own thread; give it a moment.
            System.Threading.Thread.Sleep(200);
        }

        try
        {
            return Clipboard.ContainsText() ? Clipboard.GetText().Trim() : string.Empty;
        }
        catch (System.Runtime.InteropServices.ExternalException)
        {
            // The clipboard is held by another process.
            return string.Empty;
        }
    }

    /// <summary>
    /// Puts the text on the clipboard; nothing is put there for an empty text.
    /// </summary>
    public static void PutClipboardText(string? text)
    {
        if (!string.IsNullOrEmpty(text))
        {
            Clipboard.SetText(text);
        }
    }

    /// <summary>
    /// Whether the key with the virtual key code is held down right now.
    /// </summary>
    public static bool IsKeyPressed(int virtualKey)
    {
        return (GetAsyncKeyState(virtualKey) & 0x8000) != 0;
    }
}
#endif
