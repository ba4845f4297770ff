/*
 * Wraps the RpcTimeout annotation, which carries one long element, as a .NET attribute for types,
 * methods and delegates. The long constructor stores the element under the key "value", and
 * RpcTimeout.value() reads the same key back through getLongValue, so the two key strings must
 * match.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace de.cyteren.com.rpc.annotation
{
    [Implements(new string[] { "de.cyteren.com.rpc.annotation.RpcTimeout" })]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Interface | AttributeTargets.Delegate)]
    [Modifiers(Modifiers.Final)]
    public sealed class RpcTimeoutAttribute : ikvm.@internal.AnnotationAttributeBase, RpcTimeout
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RpcTimeoutAttribute(object[] a)
            : this() {
            this.setDefinition(a);
        }
        
        
        public RpcTimeoutAttribute()
            : base(typeof(RpcTimeout)) {
        }
        
        
        [HideFromJava] public RpcTimeoutAttribute(long value)
            : this() {
            this.setValue("value", value);
        }
        
        
        // Explicit interface implementation: callable only through an RpcTimeout reference, not on
        // the attribute instance itself.
        long RpcTimeout.value()
        {
            return base.getLongValue("value");
        }
    }
}
