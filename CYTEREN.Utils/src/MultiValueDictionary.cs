using System.Collections.Generic;

namespace CYTEREN.Utils;

/// <summary>
/// Dictionary that keeps a list of values per key; a key whose last value is removed is removed
/// with it, so no key maps to an empty list.
/// </summary>
public class MultiValueDictionary<TKey, TValue> : Dictionary<TKey, List<TValue>> where TKey : notnull
{
    public bool Remove(TKey key, TValue value)
    {
        if (!TryGetValue(key, out var values) || !values.Remove(value))
        {
            return false;
        }

        if (values.Count == 0)
        {
            Remove(key);
        }

        return true;
    }
}
