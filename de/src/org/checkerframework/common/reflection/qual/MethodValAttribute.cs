/*
 * Exposes the Java annotation MethodVal with three array elements: className, methodName and
 * params. The typed constructor stores each one under its own string key, and the explicit
 * interface methods read the same keys back with casts to String[] or int[].
 */
#pragma warning disable 1591

namespace org.checkerframework.common.reflection.qual
{
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "org.checkerframework.common.reflection.qual.MethodVal"
    })]
    [global::System.AttributeUsageAttribute((global::System.AttributeTargets)0)]
    public sealed class MethodValAttribute : global::ikvm.@internal.AnnotationAttributeBase, MethodVal
    {
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public MethodValAttribute(object[] a)
            : this()
        {
            setDefinition(a);
        }
        
        // Private, so callers must pass raw data or all three arrays, and both routes chain here
        // first.
        private MethodValAttribute()
            : base(global::IKVM.Runtime.ClassLiteral<org.checkerframework.common.reflection.qual.MethodVal>.Value)
        {
        }
        [global::IKVM.Attributes.HideFromJavaAttribute]
        public MethodValAttribute(global::System.String[] className, global::System.String[] methodName, int[] @params)
            : this()
        {
            setValue("className", className);
            setValue("methodName", methodName);
            setValue("params", @params);
        }
        
        global::System.String[] MethodVal.className()
        {
            return (global::System.String[])getValue("className");
        }
        
        global::System.String[] MethodVal.methodName()
        {
            return (global::System.String[])getValue("methodName");
        }
        
        int[] MethodVal.@params()
        {
            // The cast throws if the stored object is not an int array; null passes through.
            return (int[])getValue("params");
        }
    }
}
