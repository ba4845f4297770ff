/*
 * Maps a class's annotated fields to RPC names, inclusive version ranges and RPC types, and reads
 * and writes those fields on instances through reflection. findRpcValueFieldsForVersion walks from
 * the given class up through its superclasses, stopping once it reaches Object. For each declared
 * field it checks a single RpcValue annotation and an RpcValues container. It keeps one ValueField
 * for each annotation whose range contains the requested version, so subclass fields come before
 * those of superclasses. Each ValueField makes its field accessible when it is built, and its get
 * and set turn java.lang.Exception failures into IllegalArgumentException naming the field and its
 * declaring class.
 */
using de.cyteren.com.rpc.annotation;
using ikvm.@internal;
using java.lang;
using IKVM.Attributes;
using java.lang.reflect;
using java.util;
using org.apache.commons.lang3;
using IKVM.Runtime;
using Exception = System.Exception;
using de.cyteren.com.rpc.common.valuetranslation;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.common.valuetranslation
{
    public class ValueField : Object
    {
        [LineNumberTable(new byte[]
        {
            0, 103, 110
        })]
        private void initField(Field field)
        {
            this.@field = field;
            // The field is made accessible once here so that the later get and set calls also work
            // on private fields.
            this.@field.setAccessible(true);
        }

        [LineNumberTable(new byte[]
        {
            5, 108, 125, 140
        })]
        private void initRpcName(RpcValue rpcValue, Field field)
        {
            this.rpcName = rpcValue.value();
            // StringUtils.isEmpty is true for null and for an empty string; in both cases the Java
            // field name becomes the RPC name.
            if (StringUtils.isEmpty(this.rpcName))
            {
                this.rpcName = field.getName();
            }
        }

        [LineNumberTable(new byte[]
        {
            12, 108, 108
        })]
        private void initVersionBoundaries(RpcValue rpcValue)
        {
            this.minVersion = rpcValue.minVersion();
            this.maxVersion = rpcValue.maxVersion();
        }

        [LineNumberTable(new byte[]
        {
            159, 188, 108
        })]
        private void initRpcType(RpcValue rpcValue)
        {
            this.rpcType = rpcValue.rpcType();
        }

        [Signature("(Ljava/lang/reflect/Field;Lde/cyteren/com/rpc/annotation/RpcValue;Ljava/util/List<Lde/cyteren/com/rpc/common/valuetranslation/ValueField;>;I)Z")]
        [LineNumberTable(new byte[]
        {
            108, 104, 105, 104, 130
        })]
        private static bool addTranslatableFieldToList(Field field, RpcValue rpcValue, java.util.List list, int version)
        {
            // The ValueField is built, and its field made accessible, before the version check,
            // even when it is then discarded.
            ValueField valueField = new ValueField(field, rpcValue);
            if (valueField.shouldBeTranslatedInVersion(version))
            {
                list.add(valueField);
                return true;
            }
            return false;
        }

        [LineNumberTable(new byte[]
        {
            159, 180, 104, 103, 104, 103, 105
        })]
        private ValueField(Field field, RpcValue rpcValue)
        {
            this.initField(field);
            this.initRpcName(rpcValue, field);
            this.initVersionBoundaries(rpcValue);
            this.initRpcType(rpcValue);
        }

        public virtual bool shouldBeTranslatedInVersion(int version)
        {
            // Both bounds are inclusive: with min 2 and max 5, versions 2 through 5 match, while 1
            // and 6 do not.
            return this.minVersion <= version && version <= this.maxVersion;
        }

        public virtual string getRpcName()
        {
            return this.rpcName;
        }

        [LineNumberTable(71)]
        public virtual string getName()
        {
            return this.field.getName();
        }

        [LineNumberTable(new byte[]
        {
            33, 127, 11, 97, 127, 16
        })]
        public virtual object getValueOfInstance(object instance)
        {
            try
            {
                return this.field.get(instance, ValueField.GetCallerId());
            }
            catch (System.Exception ex)
            {
                // Only exceptions that map to java.lang.Exception are replaced by the
                // IllegalArgumentException below; all others are rethrown unchanged.
                if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
                {
                    throw;
                }
            }
            string str = "Could not retrieve value of field " + this.field.getName() + " of type " + this.field.getDeclaringClass().getName();
            throw new java.lang.IllegalArgumentException(str);
        }

        [LineNumberTable(new byte[]
        {
            50, 223, 8, 226, 61, 97, 127, 16,
            159, 0
        })]
        public virtual void setValueOfInstance(object instance, object value)
        {
            try
            {
                this.field.@set(instance, value, ValueField.GetCallerId());
                return;
            }
            catch (System.Exception ex)
            {
                // Same mapping as in getValueOfInstance: failures mapped to java.lang.Exception
                // fall through to the IllegalArgumentException, all others are rethrown.
                if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
                {
                    throw;
                }
            }
            string str = "Could not set value of field " + this.field.getName() + " of type " + this.field.getDeclaringClass().getName();
            throw new java.lang.IllegalArgumentException(str);
        }

        [LineNumberTable(108)]
        public virtual global::java.lang.reflect.Type getGenericType()
        {
            return this.field.getGenericType();
        }

        [Signature("(Ljava/lang/Class<*>;IZ)Ljava/util/List<Lde/cyteren/com/rpc/common/valuetranslation/ValueField;>;")]
        [LineNumberTable(new byte[]
        {
            159, 111, 98, 102, 112, 127, 1, 115,
            99, 100, 141, 106, 115, 100, 105, 108,
            112, 103, 226, 61, 232, 54, 235, 83,
            141, 104, 191, 21
        })]
        public static java.util.List findRpcValueFieldsForVersion(Class type, int version, bool limitToOnePerField)
        {
            // A non-zero value means at most one annotation is kept per field: the first one that
            // matches the version.
            int num = limitToOnePerField ? 1 : 0;
            Class requestedType = type;
            java.util.List list = new LinkedList();
            while (!Object.instancehelper_equals(ClassLiteral<java.lang.Object>.Value, type))
            {
                java.lang.reflect.Field[] declaredFields = type.getDeclaredFields(ValueField.GetCallerId());
                int num2 = declaredFields.Length;
                for (int i = 0; i < num2; i++)
                {
                    java.lang.reflect.Field field = declaredFields[i];
                    RpcValue rpcValue = (RpcValue)field.getAnnotation(ClassLiteral<RpcValue>.Value);
                    int num3 = 0;
                    if (rpcValue != null)
                    {
                        // Records whether the single RpcValue annotation matched, which decides
                        // whether the RpcValues container is still consulted.
                        num3 = (ValueField.addTranslatableFieldToList(field, rpcValue, list, version) ? 1 : 0);
                    }
                    // Without the limit, the container is always read. With the limit, it is read
                    // only when there is no RpcValue or it did not match.
                    if (num == 0 || num3 == 0)
                    {
                        RpcValues rpcValues = (RpcValues)field.getAnnotation(ClassLiteral<RpcValues>.Value);
                        if (rpcValues != null)
                        {
                            global::de.cyteren.com.rpc.annotation.RpcValue[] value = rpcValues.value();
                            // Container entries are tried from last to first. Given ranges 1–3
                            // then 2–9 and version 3, the 2–9 entry is tried first; with the limit
                            // it is the only one kept, and without the limit both are kept, 2–9
                            // first.
                            for (int j = value.Length - 1; j >= 0; j--)
                            {
                                num3 = (ValueField.addTranslatableFieldToList(field, value[j], list, version) ? 1 : 0);
                                if (num != 0 && num3 != 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                // Moving to the superclass puts inherited fields after the current class's fields
                // in the list.
                type = type.getSuperclass();
            }
            // Also thrown when annotated fields exist but none of their ranges include the
            // requested version.
            if (list.isEmpty())
            {
                string str = "The type " + requestedType.getName() + " cannot be mapped. It has no fields annotated with RpcValue";
                throw new java.lang.IllegalArgumentException(str);
            }
            return list;
        }

        public virtual RpcValueType getRpcType()
        {
            return this.rpcType;
        }

        /// <summary>
        /// The caller id is created lazily on first use and then reused for every reflective access
        /// in this class.
        /// </summary>
        internal static CallerID GetCallerId()
        {
            if (ValueField.callerId == null)
            {
                ValueField.callerId = new ValueField.ValueFieldCallerId();
            }
            return ValueField.callerId;
        }

        [SpecialName]
        private static CallerID callerId;

        private sealed class ValueFieldCallerId : CallerID
        {
            internal ValueFieldCallerId()
            {
            }
        }

        private Field field;

        private string rpcName;

        private int minVersion;

        private int maxVersion;

        /// <summary>
        /// Set from the annotation's rpcType; getRpcType returns it.
        /// </summary>
        internal RpcValueType rpcType;
    }
}
