/*
 * Wraps the SearchIndexUnknown annotation interface as a sealed .NET attribute with no element
 * accessors, built through a public parameterless constructor or an editor-hidden array
 * constructor.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.checker.index.qual
{
    [Implements(new string[] { "org.checkerframework.checker.index.qual.SearchIndexUnknown" })]
    [AttributeUsage(0)]
    [Modifiers(Modifiers.Final)]
    public sealed class SearchIndexUnknownAttribute : ikvm.@internal.AnnotationAttributeBase, SearchIndexUnknown
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SearchIndexUnknownAttribute(object[] a)
            : this() {
            // Runs once the base has been bound to typeof(SearchIndexUnknown) by the chained
            // constructor.
            this.setDefinition(a);
        }
        
        
        public SearchIndexUnknownAttribute()
            : base(typeof(SearchIndexUnknown)) {
        }
    }
}
