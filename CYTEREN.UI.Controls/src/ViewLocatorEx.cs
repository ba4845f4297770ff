namespace CYTEREN.UI.Controls;

/// <summary>
/// The program's own view locator, set at start-up; ReactiveContentControl and the dialogs ask it
/// before ReactiveUI's.
/// </summary>
public static class ViewLocatorEx
{
    public static IViewLocator Current { get; set; }
}
