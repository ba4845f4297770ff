/*
 * Wraps the Signed annotation interface as a sealed .NET attribute; with no AttributeUsage
 * declared, the .NET default of all targets applies.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System.ComponentModel;

namespace javax.annotation
{
    [Implements(new string[] { "javax.annotation.Signed" })]
    [Modifiers(Modifiers.Final)]
    public sealed class SignedAttribute : ikvm.@internal.AnnotationAttributeBase, Signed
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SignedAttribute(object[] a)
            : this() {
            // Called after the chained constructor has bound the base to typeof(Signed).
            this.setDefinition(a);
        }
        
        
        public SignedAttribute()
            : base(typeof(Signed)) {
        }
    }
}
