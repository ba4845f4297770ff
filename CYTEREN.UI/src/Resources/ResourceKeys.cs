/*
 * Declares the keys under which the shared palette and call button resources are stored and looked
 * up. Each key is a ComponentResourceKey that pairs this class's type with a string id equal to
 * the field name. WPF compares these keys by type and id, so any dictionary entry or lookup built
 * from the same pair finds the same resource. The fields are created once at type initialisation
 * and grouped by family, with a numbered scale inside each family.
 */
using System.Windows;

namespace CYTEREN.UI.Resources
{
    /// <summary>
    /// Static, so XAML can reach the fields through x:Static and code through ResourceKeys members,
    /// with no instance needed.
    /// </summary>
    public static class ResourceKeys
    {
        /// <summary>
        /// Keys ending in Color form a separate set from the unsuffixed keys further down; for
        /// example, Base100Color and Base100 have different ids, so they never resolve to the same
        /// entry.
        /// </summary>
        public static readonly ResourceKey Base100Color = new ComponentResourceKey(typeof(ResourceKeys), "Base100Color");
        public static readonly ResourceKey Base200Color = new ComponentResourceKey(typeof(ResourceKeys), "Base200Color");
        /// <summary>
        /// The Color set is sparse: Base runs from 100 to 700 with extra 210, 220, 620 and 640
        /// steps, but has no 520, 800, 900 or 1000, which exist only in the unsuffixed Base set.
        /// </summary>
        public static readonly ResourceKey Base210Color = new ComponentResourceKey(typeof(ResourceKeys), "Base210Color");
        public static readonly ResourceKey Base220Color = new ComponentResourceKey(typeof(ResourceKeys), "Base220Color");
        public static readonly ResourceKey Base300Color = new ComponentResourceKey(typeof(ResourceKeys), "Base300Color");
        public static readonly ResourceKey Base400Color = new ComponentResourceKey(typeof(ResourceKeys), "Base400Color");
        public static readonly ResourceKey Base500Color = new ComponentResourceKey(typeof(ResourceKeys), "Base500Color");
        /// <summary>
        /// When adding a key, keep its id unique within this class, because two fields with the
        /// same id compare equal and resolve to the same resource.
        /// </summary>
        public static readonly ResourceKey Base600Color = new ComponentResourceKey(typeof(ResourceKeys), "Base600Color");
        public static readonly ResourceKey Base620Color = new ComponentResourceKey(typeof(ResourceKeys), "Base620Color");
        public static readonly ResourceKey Base640Color = new ComponentResourceKey(typeof(ResourceKeys), "Base640Color");
        public static readonly ResourceKey Base700Color = new ComponentResourceKey(typeof(ResourceKeys), "Base700Color");
        /// <summary>
        /// Only Primary 500 and 600, Confirmation 300 and 600, Signal 500 and Warning 300, 600 and
        /// 800 have Color keys; Secondary and the text families have none, so code that needs those
        /// must use the unsuffixed keys.
        /// </summary>
        public static readonly ResourceKey Primary500Color = new ComponentResourceKey(typeof(ResourceKeys), "Primary500Color");
        public static readonly ResourceKey Primary600Color = new ComponentResourceKey(typeof(ResourceKeys), "Primary600Color");
        public static readonly ResourceKey Confirmation300Color = new ComponentResourceKey(typeof(ResourceKeys), "Confirmation300Color");
        public static readonly ResourceKey Confirmation600Color = new ComponentResourceKey(typeof(ResourceKeys), "Confirmation600Color");
        /// <summary>
        /// Field order has no effect on lookup; only the id decides which entry a key finds.
        /// </summary>
        public static readonly ResourceKey Signal500Color = new ComponentResourceKey(typeof(ResourceKeys), "Signal500Color");
        public static readonly ResourceKey Warning300Color = new ComponentResourceKey(typeof(ResourceKeys), "Warning300Color");
        public static readonly ResourceKey Warning600Color = new ComponentResourceKey(typeof(ResourceKeys), "Warning600Color");
        public static readonly ResourceKey Warning800Color = new ComponentResourceKey(typeof(ResourceKeys), "Warning800Color");

        /// <summary>
        /// Base runs from 100 to 1000 and is the only family with 210, 220, 520, 620 and 640 steps,
        /// so code that steps through a scale cannot assume even hundreds.
        /// </summary>
        public static readonly ResourceKey Base100 = new ComponentResourceKey(typeof(ResourceKeys), "Base100");
        public static readonly ResourceKey Base200 = new ComponentResourceKey(typeof(ResourceKeys), "Base200");
        public static readonly ResourceKey Base210 = new ComponentResourceKey(typeof(ResourceKeys), "Base210");
        public static readonly ResourceKey Base220 = new ComponentResourceKey(typeof(ResourceKeys), "Base220");
        public static readonly ResourceKey Base300 = new ComponentResourceKey(typeof(ResourceKeys), "Base300");
        public static readonly ResourceKey Base400 = new ComponentResourceKey(typeof(ResourceKeys), "Base400");
        public static readonly ResourceKey Base500 = new ComponentResourceKey(typeof(ResourceKeys), "Base500");
        public static readonly ResourceKey Base520 = new ComponentResourceKey(typeof(ResourceKeys), "Base520");
        public static readonly ResourceKey Base600 = new ComponentResourceKey(typeof(ResourceKeys), "Base600");
        public static readonly ResourceKey Base620 = new ComponentResourceKey(typeof(ResourceKeys), "Base620");
        public static readonly ResourceKey Base640 = new ComponentResourceKey(typeof(ResourceKeys), "Base640");
        public static readonly ResourceKey Base700 = new ComponentResourceKey(typeof(ResourceKeys), "Base700");
        public static readonly ResourceKey Base800 = new ComponentResourceKey(typeof(ResourceKeys), "Base800");
        public static readonly ResourceKey Base900 = new ComponentResourceKey(typeof(ResourceKeys), "Base900");
        /// <summary>
        /// Renaming a field does not change its key: lookups follow the string id, so a rename
        /// without a matching string change keeps the old id.
        /// </summary>
        public static readonly ResourceKey Base1000 = new ComponentResourceKey(typeof(ResourceKeys), "Base1000");

        /// <summary>
        /// Primary runs from 100 to 1100 in even hundreds and is the only family that reaches 1100;
        /// every other numbered family stops at 1000 or below.
        /// </summary>
        public static readonly ResourceKey Primary100 = new ComponentResourceKey(typeof(ResourceKeys), "Primary100");
        public static readonly ResourceKey Primary200 = new ComponentResourceKey(typeof(ResourceKeys), "Primary200");
        public static readonly ResourceKey Primary300 = new ComponentResourceKey(typeof(ResourceKeys), "Primary300");
        public static readonly ResourceKey Primary400 = new ComponentResourceKey(typeof(ResourceKeys), "Primary400");
        public static readonly ResourceKey Primary500 = new ComponentResourceKey(typeof(ResourceKeys), "Primary500");
        public static readonly ResourceKey Primary600 = new ComponentResourceKey(typeof(ResourceKeys), "Primary600");
        public static readonly ResourceKey Primary700 = new ComponentResourceKey(typeof(ResourceKeys), "Primary700");
        public static readonly ResourceKey Primary800 = new ComponentResourceKey(typeof(ResourceKeys), "Primary800");
        public static readonly ResourceKey Primary900 = new ComponentResourceKey(typeof(ResourceKeys), "Primary900");
        public static readonly ResourceKey Primary1000 = new ComponentResourceKey(typeof(ResourceKeys), "Primary1000");
        /// <summary>
        /// Primary1100 is the highest step in the class.
        /// </summary>
        public static readonly ResourceKey Primary1100 = new ComponentResourceKey(typeof(ResourceKeys), "Primary1100");

        /// <summary>
        /// Secondary follows the hundreds from 100 to 1000 but adds a 110 step, so a loop over
        /// multiples of 100 would miss Secondary110.
        /// </summary>
        public static readonly ResourceKey Secondary100 = new ComponentResourceKey(typeof(ResourceKeys), "Secondary100");
        public static readonly ResourceKey Secondary110 = new ComponentResourceKey(typeof(ResourceKeys), "Secondary110");
        public static readonly ResourceKey Secondary200 = new ComponentResourceKey(typeof(ResourceKeys), "Secondary200");
        public static readonly ResourceKey Secondary300 = new ComponentResourceKey(typeof(ResourceKeys), "Secondary300");
        public static readonly ResourceKey Secondary400 = new ComponentResourceKey(typeof(ResourceKeys), "Secondary400");
        public static readonly ResourceKey Secondary500 = new ComponentResourceKey(typeof(ResourceKeys), "Secondary500");
        public static readonly ResourceKey Secondary600 = new ComponentResourceKey(typeof(ResourceKeys), "Secondary600");
        public static readonly ResourceKey Secondary700 = new ComponentResourceKey(typeof(ResourceKeys), "Secondary700");
        public static readonly ResourceKey Secondary800 = new ComponentResourceKey(typeof(ResourceKeys), "Secondary800");
        public static readonly ResourceKey Secondary900 = new ComponentResourceKey(typeof(ResourceKeys), "Secondary900");
        public static readonly ResourceKey Secondary1000 = new ComponentResourceKey(typeof(ResourceKeys), "Secondary1000");

        /// <summary>
        /// TextDefault and TextSecondary each cover exactly ten steps, from 100 to 1000, with no
        /// extra steps and no Color counterparts.
        /// </summary>
        public static readonly ResourceKey TextDefault100 = new ComponentResourceKey(typeof(ResourceKeys), "TextDefault100");
        public static readonly ResourceKey TextDefault200 = new ComponentResourceKey(typeof(ResourceKeys), "TextDefault200");
        public static readonly ResourceKey TextDefault300 = new ComponentResourceKey(typeof(ResourceKeys), "TextDefault300");
        public static readonly ResourceKey TextDefault400 = new ComponentResourceKey(typeof(ResourceKeys), "TextDefault400");
        public static readonly ResourceKey TextDefault500 = new ComponentResourceKey(typeof(ResourceKeys), "TextDefault500");
        public static readonly ResourceKey TextDefault600 = new ComponentResourceKey(typeof(ResourceKeys), "TextDefault600");
        public static readonly ResourceKey TextDefault700 = new ComponentResourceKey(typeof(ResourceKeys), "TextDefault700");
        public static readonly ResourceKey TextDefault800 = new ComponentResourceKey(typeof(ResourceKeys), "TextDefault800");
        public static readonly ResourceKey TextDefault900 = new ComponentResourceKey(typeof(ResourceKeys), "TextDefault900");
        /// <summary>
        /// TextDefault1000 ends this family; no family other than Primary has an 1100 step.
        /// </summary>
        public static readonly ResourceKey TextDefault1000 = new ComponentResourceKey(typeof(ResourceKeys), "TextDefault1000");

        /// <summary>
        /// These ids carry the full TextSecondary prefix, so they do not collide with the Secondary
        /// family's ids at the same number.
        /// </summary>
        public static readonly ResourceKey TextSecondary100 = new ComponentResourceKey(typeof(ResourceKeys), "TextSecondary100");
        public static readonly ResourceKey TextSecondary200 = new ComponentResourceKey(typeof(ResourceKeys), "TextSecondary200");
        public static readonly ResourceKey TextSecondary300 = new ComponentResourceKey(typeof(ResourceKeys), "TextSecondary300");
        public static readonly ResourceKey TextSecondary400 = new ComponentResourceKey(typeof(ResourceKeys), "TextSecondary400");
        public static readonly ResourceKey TextSecondary500 = new ComponentResourceKey(typeof(ResourceKeys), "TextSecondary500");
        public static readonly ResourceKey TextSecondary600 = new ComponentResourceKey(typeof(ResourceKeys), "TextSecondary600");
        public static readonly ResourceKey TextSecondary700 = new ComponentResourceKey(typeof(ResourceKeys), "TextSecondary700");
        public static readonly ResourceKey TextSecondary800 = new ComponentResourceKey(typeof(ResourceKeys), "TextSecondary800");
        public static readonly ResourceKey TextSecondary900 = new ComponentResourceKey(typeof(ResourceKeys), "TextSecondary900");
        public static readonly ResourceKey TextSecondary1000 = new ComponentResourceKey(typeof(ResourceKeys), "TextSecondary1000");

        /// <summary>
        /// Warning keeps its 300, 600 and 800 entries alongside Warning300Color, Warning600Color
        /// and Warning800Color; the ids differ, so changing one resource does not affect the other.
        /// </summary>
        public static readonly ResourceKey Warning100 = new ComponentResourceKey(typeof(ResourceKeys), "Warning100");
        public static readonly ResourceKey Warning200 = new ComponentResourceKey(typeof(ResourceKeys), "Warning200");
        public static readonly ResourceKey Warning300 = new ComponentResourceKey(typeof(ResourceKeys), "Warning300");
        public static readonly ResourceKey Warning400 = new ComponentResourceKey(typeof(ResourceKeys), "Warning400");
        public static readonly ResourceKey Warning500 = new ComponentResourceKey(typeof(ResourceKeys), "Warning500");
        public static readonly ResourceKey Warning600 = new ComponentResourceKey(typeof(ResourceKeys), "Warning600");
        public static readonly ResourceKey Warning700 = new ComponentResourceKey(typeof(ResourceKeys), "Warning700");
        public static readonly ResourceKey Warning800 = new ComponentResourceKey(typeof(ResourceKeys), "Warning800");
        public static readonly ResourceKey Warning900 = new ComponentResourceKey(typeof(ResourceKeys), "Warning900");
        public static readonly ResourceKey Warning1000 = new ComponentResourceKey(typeof(ResourceKeys), "Warning1000");

        /// <summary>
        /// Confirmation follows Warning's ten-step layout from 100 to 1000, and its 300 and 600
        /// steps also have Color counterparts.
        /// </summary>
        public static readonly ResourceKey Confirmation100 = new ComponentResourceKey(typeof(ResourceKeys), "Confirmation100");
        public static readonly ResourceKey Confirmation200 = new ComponentResourceKey(typeof(ResourceKeys), "Confirmation200");
        public static readonly ResourceKey Confirmation300 = new ComponentResourceKey(typeof(ResourceKeys), "Confirmation300");
        public static readonly ResourceKey Confirmation400 = new ComponentResourceKey(typeof(ResourceKeys), "Confirmation400");
        public static readonly ResourceKey Confirmation500 = new ComponentResourceKey(typeof(ResourceKeys), "Confirmation500");
        public static readonly ResourceKey Confirmation600 = new ComponentResourceKey(typeof(ResourceKeys), "Confirmation600");
        public static readonly ResourceKey Confirmation700 = new ComponentResourceKey(typeof(ResourceKeys), "Confirmation700");
        public static readonly ResourceKey Confirmation800 = new ComponentResourceKey(typeof(ResourceKeys), "Confirmation800");
        public static readonly ResourceKey Confirmation900 = new ComponentResourceKey(typeof(ResourceKeys), "Confirmation900");
        public static readonly ResourceKey Confirmation1000 = new ComponentResourceKey(typeof(ResourceKeys), "Confirmation1000");

        /// <summary>
        /// Signal and Queue each have a single 500 entry; Signal also has Signal500Color above,
        /// while Queue has no Color counterpart.
        /// </summary>
        public static readonly ResourceKey Signal500 = new ComponentResourceKey(typeof(ResourceKeys), "Signal500");
        public static readonly ResourceKey Queue500 = new ComponentResourceKey(typeof(ResourceKeys), "Queue500");

        /// <summary>
        /// Call button keys come in threes: a base key plus MouseOver and Pressed variants, each
        /// with its own id, so every variant is a separate lookup.
        /// </summary>
        public static readonly ResourceKey GreenCallButton = new ComponentResourceKey(typeof(ResourceKeys), "GreenCallButton");
        public static readonly ResourceKey GreenCallButtonMouseOver = new ComponentResourceKey(typeof(ResourceKeys), "GreenCallButtonMouseOver");
        public static readonly ResourceKey GreenCallButtonPressed = new ComponentResourceKey(typeof(ResourceKeys), "GreenCallButtonPressed");
        
        /// <summary>
        /// The Red set uses the same three names with a Red prefix; its ids differ from the Green
        /// ones, so the two sets never share an entry.
        /// </summary>
        public static readonly ResourceKey RedCallButton = new ComponentResourceKey(typeof(ResourceKeys), "RedCallButton");
        public static readonly ResourceKey RedCallButtonMouseOver = new ComponentResourceKey(typeof(ResourceKeys), "RedCallButtonMouseOver");
        public static readonly ResourceKey RedCallButtonPressed = new ComponentResourceKey(typeof(ResourceKeys), "RedCallButtonPressed");
    }
}
