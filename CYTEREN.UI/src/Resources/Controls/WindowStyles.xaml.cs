/*
 * Code-behind for the window chrome buttons: each click handler finds the Window that hosts the
 * clicked element, then closes, minimizes or toggles maximize on it. Clicks with no source are
 * ignored, and any exception from the cast or the window call is swallowed.
 */
using System.Windows;
using System.Windows.Controls;

namespace CYTEREN.UI.Resources.Controls
{
    public partial class WindowStyles : ResourceDictionary
    {
        private void OnButtonCloseClicked(object sender, RoutedEventArgs e)
        {
            // Source is the element the click came from; without it there is no window to find.
            if (e.Source == null)
            {
                return;
            }

            try
            {
                // The cast throws if Source is not a FrameworkElement, and the empty catch absorbs
                // that; GetWindow can return null, which CloseWindow tolerates.
                CloseWindow(Window.GetWindow((FrameworkElement)e.Source));
            }
            catch { }
        }

        private void OnButtonRestoreClicked(object sender, RoutedEventArgs e)
        {
            if (e.Source == null)
            {
                return;
            }

            try
            {
                MaximizeRestore(Window.GetWindow((FrameworkElement)e.Source));
            }
            catch { }
        }

        private void OnButtonMinimizeClicked(object sender, RoutedEventArgs e)
        {
            if (e.Source == null)
            {
                return;
            }

            try
            {
                MinimizeWindow(Window.GetWindow((FrameworkElement)e.Source));
            }
            catch { }
        }

        private void CloseWindow(Window? window)
        {
            window?.Close();
        }

        private void MaximizeRestore(Window? window)
        {
            if (window == null)
            {
                return;
            }

            // Only Maximized and Normal are toggled; a Minimized window falls through both
            // branches and is left unchanged.
            if (window.WindowState == WindowState.Maximized)
            {
                window.WindowState = WindowState.Normal;
            }
            else if (window.WindowState == WindowState.Normal)
            {
                window.WindowState = WindowState.Maximized;
            }
        }

        private void MinimizeWindow(Window? window)
        {
            if (window != null)
            {
                window.WindowState = WindowState.Minimized;
            }
        }
    }
}
