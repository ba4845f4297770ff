/*
 * Exercises MultiValueDictionary, which maps each key to a list of values, through one sequence of
 * adds, removals and lookups whose asserts depend on the steps before them.
 */
using NUnit.Framework;
using CYTEREN.Utils;

namespace CYTEREN.Domain.UnitTests
{
    [ TestFixture ]
    public class MultiValueDictionaryTests
    {
        #region Methods

        [ Test ]
        public void TestMultiValueDictionary()
        {
            MultiValueDictionary<int, string> multiValueDictionary = new MultiValueDictionary<int, string>();
            // Add and the indexer setter both store a whole list under a key.
            multiValueDictionary.Add( 1, new() { "one", "two", "three" } );            
            multiValueDictionary[ 2 ] = new() { "blue", "yellow" };
            multiValueDictionary[ 3 ] = new() { "on", "off" };
            Assert.AreEqual( 3, multiValueDictionary.Keys.Count );
            Assert.IsTrue( multiValueDictionary.ContainsKey( 1 ) );
            Assert.IsTrue( multiValueDictionary.ContainsKey( 2 ) );
            Assert.IsTrue( multiValueDictionary.ContainsKey( 3 ) );

            multiValueDictionary.Remove( 3 );
            Assert.AreEqual( 2, multiValueDictionary.Keys.Count );
            Assert.IsFalse( multiValueDictionary.ContainsKey( 3 ) );

            multiValueDictionary.Remove( 2, "blue" );
            Assert.IsTrue( multiValueDictionary.ContainsKey( 2 ) );
            // Removing the last value of a key removes the key too, so key 2 disappears only after
            // both "blue" and "yellow" are gone.
            multiValueDictionary.Remove( 2, "yellow" );
            Assert.IsFalse( multiValueDictionary.ContainsKey( 2 ) );
            Assert.AreEqual( 1, multiValueDictionary.Keys.Count );

            Assert.IsTrue( multiValueDictionary.TryGetValue( 1, out var value1 ) );
            Assert.IsNotNull( value1 );
            // Key 1 still holds all three values added at the start.
            Assert.AreEqual( 3, value1.Count );
        }
        #endregion
    }
}
