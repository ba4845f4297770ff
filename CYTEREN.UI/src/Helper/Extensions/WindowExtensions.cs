using System.Windows;
using System.Windows.Media;
using SolvaRia.Utils;
using Logger = NLog.Logger;

namespace CYTEREN.UI.Helper.Extensions;

public static class WindowExtensions
{
    private static readonly Logger Logger = SolvaRia.Utils.Utils.NLogConfigurator.GetLogger4CurrentClass();

    /// <summary>
    /// Gets a <see cref="Point"/> to place this <see cref="Window"/> at,
    /// so that its top right corner is distanced from the respective sides of the screen by the given distances.
    /// 
    /// Eliminates the issues of having to take resizing and placement with multiple screens into account.
    /// </summary>
    public static Point GetTopRightPoint(this Window window, double topDistance, double rightDistance)
    {
        // The rect is in physical pixels: the position comes from PointToScreen and the size is
        // scaled by resizeFactor.
        var rect = GetWindowRect(window, out var resizeFactor);
        
        Logger.Trace($"Window rect: {rect}");
        
        // The fixed 3 and 8 offsets are scaled to pixels like the distances; the maximized branch
        // applies both.
        var rightMarginAdjustment = 3 * -resizeFactor;
        var bottomMarginAdjustment = 8 * -resizeFactor;
        
        var vTopDistance = topDistance      * resizeFactor;
        var vRightDistance = rightDistance  * resizeFactor;

        double left, top;
        
        if (window.WindowState == WindowState.Maximized) 
        {
            left    = (rect.X + rect.Width  - vRightDistance + bottomMarginAdjustment - rightMarginAdjustment) / resizeFactor;
            top     = (rect.Y + vTopDistance - bottomMarginAdjustment + rightMarginAdjustment) / resizeFactor;
        }
        else 
        {
            // Dividing by resizeFactor converts back to DIPs. Example at 144 dpi (factor 1.5), X
            // 100, width 600 px, rightDistance 10: (100 + 600 - 15 + 4.5) / 1.5 ≈ 459.7.
            left    = (rect.X + rect.Width  - vRightDistance - rightMarginAdjustment) / resizeFactor;
            top     = (rect.Y + vTopDistance + rightMarginAdjustment) / resizeFactor;
        }

        return new Point(left, top);
    }

    /// <summary>
    /// Gets the dpi for this <see cref="Window"/>.
    /// </summary>
    /// <returns>The dpi of the screen this <paramref name="window"/> is on. Defaults to 96.</returns>
    public static double GetDpi(this Window? window)
    {
        // With no window the factor becomes 1.
        if (window == null)
            return 96;
        
        var visual = VisualTreeHelper.GetDpi(window);

        // PixelsPerDip is relative to 96 dpi, so 1.25 gives 120.
        return visual.PixelsPerDip * 96;
    }

    private static Rect GetWindowRect(this Window window, out double resizeFactor)
    {
        var dpi = GetDpi(window);

        Logger.Debug($"Current dpi -> {dpi}");

        resizeFactor = dpi / 96;
        
        Logger.Debug($"Resize factor -> {resizeFactor}");

        // PointToScreen throws unless the window is connected to a presentation source, so call
        // this only after the window is shown.
        var position = window.PointToScreen(new Point(0, 0));
        
        Logger.Debug($"Window position -> {position}");

        var size = new Size(window.ActualWidth * resizeFactor, window.ActualHeight * resizeFactor);
        
        Logger.Debug($"Window size -> {size}");

        return new Rect(position, size);
    }
}
