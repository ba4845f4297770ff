/*
 * Wraps the RequiresNonNull annotation as a .NET attribute for constructors and methods, carrying
 * a string array under the key "value". The parameterless constructor is private, so C# code
 * supplies the array or a definition array.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.checker.nullness.qual
{
    [Implements(new string[] { "org.checkerframework.checker.nullness.qual.RequiresNonNull" })]
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method)]
    [Modifiers(Modifiers.Final)]
    public sealed class RequiresNonNullAttribute : ikvm.@internal.AnnotationAttributeBase, RequiresNonNull
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RequiresNonNullAttribute(object[] a)
            : this() {
            this.setDefinition(a);
        }
        
        
        RequiresNonNullAttribute()
            : base(typeof(RequiresNonNull)) {
        }
        
        
        [HideFromJava] public RequiresNonNullAttribute(string[] value)
            : this() {
            this.setValue("value", (object)value);
        }
        
        
        string[] RequiresNonNull.value()
        {
            // Explicit interface implementation, reachable only through a RequiresNonNull
            // reference; the cast fails if the key holds something other than a string array.
            return (string[])this.getValue("value");
        }
    }
}
