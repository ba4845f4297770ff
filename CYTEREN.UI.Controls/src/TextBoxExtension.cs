/*
 * IsEither tests whether a value equals any of the given variants, using the type's default
 * equality comparer. An empty variant list gives false.
 */
namespace CYTEREN.UI.Controls;

public static class TextBoxExtension
{
    public static bool IsEither<T>( this T obj, params T[] variants )
    {
        return IsEither( obj, variants.AsEnumerable() );
    }

    private static bool IsEither<T>( this T obj, IEnumerable<T> variants, IEqualityComparer<T> comparer )
    {
        return variants.Contains( obj, comparer );
    }

    private static bool IsEither<T>( this T obj, IEnumerable<T> variants )
    {
        return IsEither( obj, variants, EqualityComparer<T>.Default );
    }
}
