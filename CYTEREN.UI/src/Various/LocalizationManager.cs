using System.Globalization;
using System.Threading;
using CYTEREN.Localization;

namespace CYTEREN.UI.Various;

/// <summary>
/// Switches the language of the program's texts: the culture LocalizationResource reads its texts
/// in, and the UI culture of this and of new threads.
/// </summary>
public static class LocalizationManager
{
    public static void ChangeCulture(CultureInfo culture)
    {
        LocalizationResource.Culture = culture;
        CultureInfo.DefaultThreadCurrentUICulture = culture;
        Thread.CurrentThread.CurrentUICulture = culture;
    }
}
