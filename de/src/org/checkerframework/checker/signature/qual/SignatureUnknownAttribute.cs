/*
 * Declares two element-less attribute wrappers, one for SignatureUnknown and one for BinaryName.
 * Each pairs a public parameterless constructor that binds the base to its own interface type with
 * an editor-hidden array constructor that chains to it and then calls setDefinition.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.checker.signature.qual
{
    [Implements(new string[] { "org.checkerframework.checker.signature.qual.SignatureUnknown" })]
    [AttributeUsage(0)]
    [Modifiers(Modifiers.Final)]
    public sealed class SignatureUnknownAttribute : ikvm.@internal.AnnotationAttributeBase, SignatureUnknown
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SignatureUnknownAttribute(object[] a)
            : this() {
            this.setDefinition(a);
        }
        
        
        public SignatureUnknownAttribute()
            : base(typeof(SignatureUnknown)) {
        }
    }

    /// <summary>
    /// Same shape as the class above, but bound to typeof(BinaryName) and implementing the
    /// BinaryName interface.
    /// </summary>
    [Implements(new string[] { "org.checkerframework.checker.signature.qual.BinaryName" })]
    [AttributeUsage(0)]
    [Modifiers(Modifiers.Final)]
    public sealed class BinaryNameAttribute : ikvm.@internal.AnnotationAttributeBase, BinaryName
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public BinaryNameAttribute(object[] a)
            : this() {
            this.setDefinition(a);
        }
        
        
        public BinaryNameAttribute()
            : base(typeof(BinaryName)) {
        }
    }
}
