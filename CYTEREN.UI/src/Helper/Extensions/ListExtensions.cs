using System.Collections;

namespace CYTEREN.UI.Helper.Extensions;

public static class ListExtensions
{
    /// <summary>
    /// Tries to extract the first item in the list.
    /// </summary>
    /// <typeparam name="T">The desired return type of the first item in the list.</typeparam>
    /// <param name="list">The list to use.</param>
    /// <param name="defaultObject">The object to return in case the list is empty.</param>
    /// <returns>First item of the list or the default object.</returns>
    public static T? FirstOrDefault<T>(this IList? list, T? defaultObject = default)
    {
        // Only the first element is checked; if it isn't a T, including null, defaultObject is
        // returned even when later elements match.
        return list switch
        {
            null                             => defaultObject,
            { Count: < 1 }                   => defaultObject,
            [T t, ..]                        => t,
            _                                => defaultObject
        };
    }
}
