/*
 * Wraps the ParametricNullness annotation interface as a .NET attribute usable on methods, fields
 * and parameters; with no access modifier the class is internal to its assembly.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace com.google.common.graph
{
    [Implements(new string[] { "com.google.common.graph.ParametricNullness" })]
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Field | AttributeTargets.Parameter)]
    sealed class ParametricNullnessAttribute : ikvm.@internal.AnnotationAttributeBase, ParametricNullness
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ParametricNullnessAttribute(object[] a)
            : this() {
            // The chained constructor binds the base to typeof(ParametricNullness) before
            // setDefinition receives the array.
            this.setDefinition(a);
        }
        
        
        public ParametricNullnessAttribute()
            : base(typeof(ParametricNullness)) {
        }
    }
}
