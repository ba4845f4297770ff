/*
 * Wraps the ClassBound annotation, whose string-array element sits under the key "value". The
 * parameterless constructor is private, so C# callers pass either the strings or a definition
 * array.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.lang.annotation;
using System;
using System.ComponentModel;

namespace org.checkerframework.common.reflection.qual
{
    [Implements(new string[] { "org.checkerframework.common.reflection.qual.ClassBound" })]
    [AttributeUsage(0)]
    [Modifiers(Modifiers.Final)]
    public sealed class ClassBoundAttribute : ikvm.@internal.AnnotationAttributeBase, ClassBound
    {
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ClassBoundAttribute(object[] a)
            : this() {
            this.setDefinition(a);
        }
        
        
        ClassBoundAttribute()
            : base(typeof(ClassBound)) {
        }
        
        
        [HideFromJava] public ClassBoundAttribute(string[] value)
            : this() {
            this.setValue("value", (object)value);
        }
        
        
        string[] ClassBound.value()
        {
            // Reads the key written by the string[] constructor; a value of another type there
            // makes the cast throw.
            return (string[])this.getValue("value");
        }
    }
}
