using System.Windows.Markup;
using CYTEREN.Localization;

[assembly: XmlnsDefinition("http://cyteren.de/design", "CYTEREN.UI.Controls.Design")]

namespace CYTEREN.UI.Controls.Design
{
    /// <summary>
    /// {sf:StaticResource KEY} gives the program's text under KEY in the current culture; an unknown
    /// key gives the key itself.
    /// </summary>
    public class StaticResourceExtension : MarkupExtension
    {
        public StaticResourceExtension(string key)
        {
            Key = key;
        }

        public string Key { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return LocalizationResource.ResourceManager.GetString(Key, LocalizationResource.Culture) ?? Key;
        }
    }
}
