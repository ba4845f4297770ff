/*
 * Wraps the SafeType annotation interface as a .NET attribute limited to type declarations:
 * classes, structs, enums, interfaces and delegates.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.checker.guieffect.qual
{
    [Implements(new string[] { "org.checkerframework.checker.guieffect.qual.SafeType" })]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Delegate)]
    [Modifiers(Modifiers.Final)]
    public sealed class SafeTypeAttribute : ikvm.@internal.AnnotationAttributeBase, SafeType
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SafeTypeAttribute(object[] a)
            : this() {
            // The chained parameterless constructor runs first, so the base already holds
            // typeof(SafeType) when setDefinition is given the array.
            this.setDefinition(a);
        }
        
        
        public SafeTypeAttribute()
            : base(typeof(SafeType)) {
        }
    }
}
