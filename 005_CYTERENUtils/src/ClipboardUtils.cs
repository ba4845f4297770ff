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
