/*
 * Helpers around Application.Current.MainWindow. Reactivate brings a window to the front by
 * showing it if hidden, restoring it if minimized, then activating its native handle.
 */
using System.Windows;
using System.Windows.Interop;
using CYTEREN.Utils;

namespace CYTEREN.UI.Helper;

public static class WindowHelper
{
    public static Window? MainWindow => Application.Current.MainWindow;
        
    public static void Reactivate(Window? window)
    {
        if (window == null) return;
        if (window.IsVisible == false)
        {
            window.Show();
        }
        if (window.WindowState == WindowState.Minimized)
        {
            SystemCommands.RestoreWindow(window);
        }
        // The steps run in this order so the window is visible and restored before activation.
        NativeUtils.ActivateWindow(new WindowInteropHelper(window).Handle);
    }

    public static void ReactivateMainWindow()
    {
        // This goes through DispatcherHelper because window calls must run on the UI thread. A
        // null main window does nothing.
        DispatcherHelper.Invoke(() => Reactivate(MainWindow));
    }

    public static void SetMainWindow(Window? window)
    {
        Application.Current.MainWindow = window;
    }
}
