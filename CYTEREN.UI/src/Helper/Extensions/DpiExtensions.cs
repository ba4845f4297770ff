/*
 * Converts a DpiScale to DPI; for example, PixelsPerDip 1.5 × 96 gives 144.
 */
using System.Windows;
using System.Windows.Forms;

namespace CYTEREN.UI.Helper.Extensions;

public static class DpiExtensions
{
    public static double CalculateDpi(this DpiScale dpiScale) => (dpiScale.PixelsPerDip) * 96;
}
