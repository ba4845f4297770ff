namespace CYTEREN.UI.Models;

/// <summary>
/// The application themes; the name is the folder of the theme's resources (/Resources/{Theme}/Theme.xaml).
/// </summary>
public enum Theme
{
    Dark
}
