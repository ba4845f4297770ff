/*
 * Wraps the Unused annotation as a field-only .NET attribute with one element stored under the key
 * "when". The parameterless constructor is private; the Type constructor writes the key, and the
 * explicit accessor reads it back as java.lang.Class.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.framework.qual
{
    [Implements(new string[] { "org.checkerframework.framework.qual.Unused" })]
    [AttributeUsage(AttributeTargets.Field)]
    [Modifiers(Modifiers.Final)]
    public sealed class UnusedAttribute : ikvm.@internal.AnnotationAttributeBase, Unused
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public UnusedAttribute(object[] a)
            : this() {
            this.setDefinition(a);
        }
        
        
        UnusedAttribute()
            : base(typeof(Unused)) {
        }
        
        
        [HideFromJava] public UnusedAttribute(global::System.Type @when)
            : this() {
            // The @ prefix escapes the contextual keyword when; the key itself is the plain string
            // "when".
            this.setValue("when", (object)@when);
        }
        
        
        global::java.lang.Class Unused.@when()
        {
            return (global::java.lang.Class)this.getValue("when");
        }
    }
}
