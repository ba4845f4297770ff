using System.Windows.Markup;

namespace CYTEREN.UI.Controls.Design
{
    /// <summary>
    /// {sf:ThemedResource Key} looks Key up as a dynamic resource, so the value follows the theme
    /// dictionaries that are merged at the time.
    /// </summary>
    public class ThemedResourceExtension : MarkupExtension
    {
        public ThemedResourceExtension(string key)
        {
            Key = key;
        }

        public string Key { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return new DynamicResourceExtension(Key).ProvideValue(serviceProvider);
        }
    }
}
