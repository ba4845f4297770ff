/*
 * Wraps the WillClose annotation interface as a sealed .NET attribute; no AttributeUsage is
 * declared, so the .NET default allowing every target applies.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System.ComponentModel;

namespace javax.annotation
{
    [Implements(new string[] { "javax.annotation.WillClose" })]
    [Modifiers(Modifiers.Final)]
    public sealed class WillCloseAttribute : ikvm.@internal.AnnotationAttributeBase, WillClose
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public WillCloseAttribute(object[] a)
            : this() {
            // Receives the array only after the base is bound to typeof(WillClose).
            this.setDefinition(a);
        }
        
        
        public WillCloseAttribute()
            : base(typeof(WillClose)) {
        }
    }
}
