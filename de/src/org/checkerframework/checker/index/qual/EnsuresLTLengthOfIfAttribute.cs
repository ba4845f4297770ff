/*
 * Exposes the Java annotation EnsuresLTLengthOfIf with four elements: result, expression,
 * targetValue and offset. The typed constructor stores the first three under string keys with
 * setValue, the offset setter stores the fourth, and the explicit interface methods read each key
 * back, so a key spelled differently on the two sides would not meet.
 */
#pragma warning disable 1591

namespace org.checkerframework.checker.index.qual
{
    /// <summary>
    /// The usage mask 96 combines the Constructor and Method flags.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.checker.index.qual.EnsuresLTLengthOfIf"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)96)]
    public sealed class EnsuresLTLengthOfIfAttribute : global::ikvm.@internal.AnnotationAttributeBase, EnsuresLTLengthOfIf
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public EnsuresLTLengthOfIfAttribute(object[] a)
            : this()
        {
            setDefinition(a);
        }
        
        // Private, so callers must supply either raw data or the three typed values; both routes
        // chain here first.
        private EnsuresLTLengthOfIfAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.checker.index.qual.EnsuresLTLengthOfIf>.Value)
        {
        }
        [global::IKVM.Attributes.HideFromJavaAttribute]
        public EnsuresLTLengthOfIfAttribute(bool result, global::System.String[] expression, global::System.String[] targetValue)
            : this()
        {
            // This boolean is read back by result() through getBooleanValue rather than through
            // getValue and a cast.
            setValue("result", result);
            setValue("expression", expression);
            setValue("targetValue", targetValue);
        }
        
        bool EnsuresLTLengthOfIf.result()
        {
            return getBooleanValue("result");
        }
        
        global::System.String[] EnsuresLTLengthOfIf.expression()
        {
            return (global::System.String[])getValue("expression");
        }
        
        global::System.String[] EnsuresLTLengthOfIf.targetValue()
        {
            return (global::System.String[])getValue("targetValue");
        }
        
        global::System.String[] EnsuresLTLengthOfIf.offset()
        {
            return (global::System.String[])getValue("offset");
        }
        
        // offset is not a constructor parameter; this setter is the only typed member here that
        // writes the "offset" key.
        [global::IKVM.Attributes.HideFromJavaAttribute]
        public global::System.String[] offset
        {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            set
            {
                setValue("offset", value);
            }
        }
    }
}
