/*
 * Wraps the FieldInvariant annotation as a .NET attribute for type declarations, carrying two
 * elements under the keys "qualifier" and "field". The parameterless constructor is private; the
 * two-argument constructor writes both keys, and each explicit accessor reads its own key back and
 * casts it.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.framework.qual
{
    [Implements(new string[] { "org.checkerframework.framework.qual.FieldInvariant" })]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Delegate)]
    [Modifiers(Modifiers.Final)]
    public sealed class FieldInvariantAttribute : ikvm.@internal.AnnotationAttributeBase, FieldInvariant
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public FieldInvariantAttribute(object[] a)
            : this() {
            this.setDefinition(a);
        }
        
        
        FieldInvariantAttribute()
            : base(typeof(FieldInvariant)) {
        }
        
        
        [HideFromJava] public FieldInvariantAttribute(global::System.Type[] qualifier, string[] @field)
            : this() {
            this.setValue("qualifier", (object)qualifier);
            this.setValue("field", (object)@field);
        }
        
        
        global::java.lang.Class[] FieldInvariant.qualifier()
        {
            return (global::java.lang.Class[])this.getValue("qualifier");
        }
        
        
        string[] FieldInvariant.@field()
        {
            // The @ prefix only marks the C# identifier; the stored key is the plain string
            // "field".
            return (string[])this.getValue("field");
        }
    }
}
