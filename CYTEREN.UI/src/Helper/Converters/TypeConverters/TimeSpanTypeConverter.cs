/*
 * Formats a TimeSpan as text for ReactiveUI bindings: the affinity check claims only
 * TimeSpan-to-string, and TryConvert gives mm:ss, or hh:mm:ss once the hour component is nonzero,
 * so 3725 seconds shows 01:02:05.
 */
using ReactiveUI;
using Splat;

namespace CYTEREN.UI.Helper.Converters.TypeConverters
{
    public class TimeSpanTypeConverter : IBindingTypeConverter, IEnableLogger
    {
        public int GetAffinityForObjects(Type fromType, Type toType)
        {
            if (fromType != typeof(TimeSpan) || toType != typeof(string))
                return 0;
            
            return 2;
        }

        public bool TryConvert(object? from, Type toType, object? conversionHint, out object? result)
        {
            // Any other input, null included, fails with a null result.
            if (from is not TimeSpan timeSpan)
            {
                result = null;
                return false;
            }

            // A zero duration is shown as empty text.
            if (timeSpan == TimeSpan.Zero)
            {
                result = string.Empty;
            }
            else
            {
                // vScreen's might have durations of 10 hours or more
                result = timeSpan.Hours > 0 ? timeSpan.ToString(@"hh\:mm\:ss") : timeSpan.ToString(@"mm\:ss");
            }

            return true;
        }
    }
}
