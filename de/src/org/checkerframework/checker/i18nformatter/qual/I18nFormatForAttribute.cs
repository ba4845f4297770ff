/*
 * Wraps the I18nFormatFor annotation, holding one string element under the key "value". The
 * private parameterless constructor forces callers to supply either a definition array or the
 * string.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.checker.i18nformatter.qual
{
    [Implements(new string[] { "org.checkerframework.checker.i18nformatter.qual.I18nFormatFor" })]
    [AttributeUsage(0)]
    [Modifiers(Modifiers.Final)]
    public sealed class I18nFormatForAttribute : ikvm.@internal.AnnotationAttributeBase, I18nFormatFor
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public I18nFormatForAttribute(object[] a)
            : this() {
            this.setDefinition(a);
        }
        
        
        I18nFormatForAttribute()
            : base(typeof(I18nFormatFor)) {
        }
        
        
        [HideFromJava] public I18nFormatForAttribute(string value)
            : this() {
            this.setValue("value", (object)value);
        }
        
        
        string I18nFormatFor.value()
        {
            // Reads the same key the string constructor writes; a stored null comes back as null,
            // while a non-string value makes the cast throw InvalidCastException.
            return (string)this.getValue("value");
        }
    }
}
