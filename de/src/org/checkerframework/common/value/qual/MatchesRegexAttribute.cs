/*
 * Wraps the MatchesRegex annotation, holding a string array under the key "value". Because the
 * parameterless constructor is private, callers supply either the strings or a definition array.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.common.value.qual
{
    [Implements(new string[] { "org.checkerframework.common.value.qual.MatchesRegex" })]
    [AttributeUsage(0)]
    [Modifiers(Modifiers.Final)]
    public sealed class MatchesRegexAttribute : ikvm.@internal.AnnotationAttributeBase, MatchesRegex
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public MatchesRegexAttribute(object[] a)
            : this() {
            this.setDefinition(a);
        }
        
        
        MatchesRegexAttribute()
            : base(typeof(MatchesRegex)) {
        }
        
        
        [HideFromJava] public MatchesRegexAttribute(string[] value)
            : this() {
            this.setValue("value", (object)value);
        }
        
        
        string[] MatchesRegex.value()
        {
            // Explicit implementation, so it is only callable through a MatchesRegex reference;
            // the key must match the one the constructor writes.
            return (string[])this.getValue("value");
        }
    }
}
