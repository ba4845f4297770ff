/*
 * A ReactiveUI binding converter that formats DateTime values as strings in the current culture's
 * long date pattern "D".
 */
using ReactiveUI;
using Splat;

namespace CYTEREN.UI.Helper.Converters.TypeConverters
{
    public class DateTimeTypeConverter : IBindingTypeConverter, IEnableLogger
    {
        /// <summary>
        /// ReactiveUI chooses the converter with the highest affinity, and 0 means this one cannot
        /// handle the pair.
        /// </summary>
        public int GetAffinityForObjects(Type fromType, Type toType)
        {
            if (fromType != typeof(DateTime) || toType != typeof(string))
                return 0;
            
            return 2;
        }

        public bool TryConvert(object? from, Type toType, object? conversionHint, out object? result)
        {
            if (from is not DateTime dateTime)
            {
                result = null;
                return false;
            }

            result = dateTime.ToString("D");
            return true;
        }
    }
}
