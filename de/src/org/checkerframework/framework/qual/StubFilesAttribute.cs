/*
 * Wraps the StubFiles annotation as a .NET attribute for classes, structs, enums, interfaces and
 * delegates, keeping a string array under the key "value". The parameterless constructor is
 * private, so callers supply the array or a definition array.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.framework.qual
{
    [Implements(new string[] { "org.checkerframework.framework.qual.StubFiles" })]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Delegate)]
    [Modifiers(Modifiers.Final)]
    public sealed class StubFilesAttribute : ikvm.@internal.AnnotationAttributeBase, StubFiles
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public StubFilesAttribute(object[] a)
            : this() {
            this.setDefinition(a);
        }
        
        
        StubFilesAttribute()
            : base(typeof(StubFiles)) {
        }
        
        
        [HideFromJava] public StubFilesAttribute(string[] value)
            : this() {
            this.setValue("value", (object)value);
        }
        
        
        string[] StubFiles.value()
        {
            // Reads back the key the string[] constructor writes; a value of another type stored
            // there makes the cast throw.
            return (string[])this.getValue("value");
        }
    }
}
