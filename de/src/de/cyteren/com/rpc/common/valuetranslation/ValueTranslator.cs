/*
 * Converts values in both directions between Java objects and the loosely typed values of an
 * XML-RPC call: strings, integers, booleans, doubles, dates, byte arrays, lists and maps.
 * rpcValueToJavaValue and javaValueToRpcValue are the two entry points; they dispatch on the Java
 * target or source type and recurse through lists, arrays, maps and classes annotated with
 * RpcValueObject, whose fields are found through ValueField for this translator's version. File
 * and RpcFile values are turned into file ids and back only through the FileTranslator set on the
 * instance. createValueTranslatorForRequest builds an instance from the method's
 * RpcValueTranslation annotation, and isFileTranslationRequiredForType tells beforehand whether a
 * type can contain files at all.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using IKVM.Runtime;
using org.apache.commons.lang3;
using org.apache.logging.log4j;

namespace de.cyteren.com.rpc.common.valuetranslation
{
	public class ValueTranslator : java.lang.Object
	{
		/// <summary>
		/// Types that the Automatic mode hands through unchanged. Filled once in the static
		/// constructor and read only by requiresNoTranslationOnAutomataic, which compares against
		/// the exact Type.
		/// </summary>
		private static java.util.Set classesRequiringNoTranslationOnAutomatic;
		private static Logger log;
		private static java.lang.Class byteArrayClass;
		/// <summary>
		/// Version passed to ValueField.findRpcValueFieldsForVersion, so it decides which fields of
		/// a value object are written and read; 0 when built by the default constructor or when the
		/// method has no annotation.
		/// </summary>
		private int version;
		/// <summary>
		/// Null means any File or RpcFile value makes the translation throw
		/// IllegalArgumentException, in either direction.
		/// </summary>
		private FileTranslator fileTranslator;
		/// <summary>
		/// Shared CallerID handed to the reflective no-argument constructor calls; created lazily
		/// by GetCallerId.
		/// </summary>
		private static ikvm.@internal.CallerID callerId;

		static ValueTranslator()
		{
			log = LogManager.getLogger((java.lang.Class)ClassLiteral<ValueTranslator>.Value);
			byteArrayClass = (java.lang.Class)ClassLiteral<byte[]>.Value;
			java.util.HashSet set = new java.util.HashSet();
			set.add(java.lang.Void.TYPE);
			set.add(ClassLiteral<java.lang.String>.Value);
			set.add(ClassLiteral<java.lang.Integer>.Value);
			set.add(java.lang.Integer.TYPE);
			set.add(ClassLiteral<java.lang.Boolean>.Value);
			set.add(java.lang.Boolean.TYPE);
			set.add(ClassLiteral<java.lang.Double>.Value);
			set.add(java.lang.Double.TYPE);
			set.add(ClassLiteral<java.util.Date>.Value);
			// byte[] goes through untranslated, so Automatic mode returns the same array instance
			// instead of turning it into a list.
			set.add(byteArrayClass);
			classesRequiringNoTranslationOnAutomatic = set;
		}

		/// <summary>
		/// Walks a declared type recursively and answers true as soon as a File or RpcFile can
		/// occur anywhere inside it: directly, as a map value, as a list element, as an array
		/// component, or in any field of an RpcValueObject. Map keys are never inspected. Example:
		/// Map&lt;String, List&lt;File&gt;&gt; goes Map to List&lt;File&gt; to File and returns
		/// true. A raw Map or List without type arguments reaches Validate.notNull with null and
		/// throws instead of returning false.
		/// </summary>
		public static bool isFileTranslationRequiredForType(java.lang.reflect.Type type, int version)
		{
			java.lang.reflect.ParameterizedType parameterizedType = null;
			if (type is java.lang.reflect.ParameterizedType)
			{
				parameterizedType = (java.lang.reflect.ParameterizedType)type;
				type = parameterizedType.getRawType();
			}
			java.lang.Class @class = null;
			// Type variables, wildcards and generic array types are not Class instances, leave
			// @class null and end in false.
			if (type is java.lang.Class)
			{
				@class = (java.lang.Class)type;
			}
			if (@class != null)
			{
				if (isTranslatableFileType(@class))
				{
					return true;
				}
				if (((java.lang.Class)ClassLiteral<java.util.Map>.Value).isAssignableFrom(@class))
				{
					return isFileTranslationRequiredForType(getMapValueTypeParameter(parameterizedType), version);
				}
				if (((java.lang.Class)ClassLiteral<java.util.List>.Value).isAssignableFrom(@class))
				{
					return isFileTranslationRequiredForType(getListValueTypeParameter(parameterizedType), version);
				}
				if (@class.isArray())
				{
					return isFileTranslationRequiredForType(@class.getComponentType(), version);
				}
				if (isRpcValueObject(@class))
				{
					java.util.Iterator iterator = ValueField.findRpcValueFieldsForVersion(@class, version, true).iterator();
					while (true)
					{
						if (!iterator.hasNext())
						{
							break;
						}
						ValueField valueField = (ValueField)iterator.next();
						if (isFileTranslationRequiredForType(valueField.getGenericType(), version))
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		public static ValueTranslator createValueTranslatorForRequest(RpcRequest request, FileTranslator fileTranslator)
		{
			// No resolved method means no translator at all; callers get null, just as when the
			// annotation switches translation off.
			if (request.getRpcMethod() == null)
			{
				return null;
			}
			de.cyteren.com.rpc.annotation.RpcValueTranslation rpcValueTranslation = (de.cyteren.com.rpc.annotation.RpcValueTranslation)ReflectionUtils.findRpcAnnotation((java.lang.Class)ClassLiteral<de.cyteren.com.rpc.annotation.RpcValueTranslation>.Value, request.getRpcInterface(), request.getRpcMethod());
			// Three outcomes: annotation absent gives a version-0 translator with no file
			// translator; annotation present with value() true gives a translator of the annotated
			// version; annotation present with value() false falls through to return null.
			if (rpcValueTranslation != null)
			{
				if (rpcValueTranslation.value())
				{
					if (rpcValueTranslation.automaticFileTransfer())
					{
						// With automatic file transfer the caller must supply a translator; a null
						// one fails here with the given message rather than later at the first
						// file value.
						Validate.notNull(fileTranslator, "A FileTranslator must be given for an RPC call with automatic file transfer.", new object[0]);
					}
					else
					{
						// Without automatic file transfer the passed translator is dropped on
						// purpose, so file values in this call throw instead of being transferred.
						fileTranslator = null;
					}
					ValueTranslator valueTranslator = new ValueTranslator(rpcValueTranslation.version());
					valueTranslator.setFileTranslator(fileTranslator);
					return valueTranslator;
				}
			}
			else
			{
				return new ValueTranslator(0);
			}
			return null;
		}

		/// <summary>
		/// Converts an incoming RPC value to the requested Java type. The checks run in a fixed
		/// order: void, then null, then scalar targets, then parameterized and raw collections,
		/// then enums, value objects, arrays, and finally a plain instance check. A null rpcValue
		/// yields null for every target, including primitive ones. Anything that matches no branch
		/// throws IllegalArgumentException naming both types.
		/// </summary>
		public virtual object rpcValueToJavaValue(object rpcValue, java.lang.reflect.Type javaValueType)
		{
			Validate.notNull(javaValueType, "No Java target type has been given for this translation.", new object[0]);
			// Checked before the null test so a void target yields null whatever value arrives.
			if (java.lang.Void.TYPE.Equals(javaValueType))
			{
				return null;
			}
			if (rpcValue == null)
			{
				return null;
			}
			if (ClassLiteral<java.lang.String>.Value.Equals(javaValueType))
			{
				return objectToJavaString(rpcValue);
			}
			if (ClassLiteral<java.lang.Integer>.Value.Equals(javaValueType) || java.lang.Integer.TYPE.Equals(javaValueType))
			{
				return objectToJavaInteger(rpcValue);
			}
			if (ClassLiteral<java.lang.Boolean>.Value.Equals(javaValueType) || java.lang.Boolean.TYPE.Equals(javaValueType))
			{
				return objectToJavaBoolean(rpcValue);
			}
			if (ClassLiteral<java.lang.Double>.Value.Equals(javaValueType) || java.lang.Double.TYPE.Equals(javaValueType))
			{
				return objectToJavaDouble(rpcValue);
			}
			if (ClassLiteral<java.util.Date>.Value.Equals(javaValueType))
			{
				return objectToJavaDate(rpcValue);
			}
			if (byteArrayClass.Equals(javaValueType))
			{
				return objectToJavaByteArray(rpcValue);
			}
			if (ClassLiteral<java.lang.Long>.Value.Equals(javaValueType) || java.lang.Long.TYPE.Equals(javaValueType))
			{
				return objectToJavaLong(rpcValue);
			}
			if (ClassLiteral<java.io.File>.Value.Equals(javaValueType))
			{
				return objectToJavaFile(rpcValue);
			}
			if (ClassLiteral<de.cyteren.com.rpc.services.filetransfer.RpcFile>.Value.Equals(javaValueType))
			{
				return objectToJavaRpcFile(rpcValue);
			}
			if (ClassLiteral<java.lang.Number>.Value.Equals(javaValueType))
			{
				return objectToJavaNumber(rpcValue);
			}
			java.lang.reflect.ParameterizedType parameterizedType = null;
			// Type arguments are kept aside and the raw class is used for the following
			// comparisons; only List and Map use them.
			if (javaValueType is java.lang.reflect.ParameterizedType)
			{
				parameterizedType = (java.lang.reflect.ParameterizedType)javaValueType;
				javaValueType = parameterizedType.getRawType();
			}
			// Equals requires the target to be exactly List or Map; a declared ArrayList or
			// HashMap skips these branches and is only accepted later by the isInstance check,
			// without translating its elements.
			if (ClassLiteral<java.util.List>.Value.Equals(javaValueType) && rpcValue is java.util.List)
			{
				if (parameterizedType != null)
				{
					return rpcListToJavaList((java.util.List)rpcValue, getListValueTypeParameter(parameterizedType));
				}
				// Raw List target: the incoming list is returned as it is, elements untranslated.
				return rpcValue;
			}
			else if (ClassLiteral<java.util.Map>.Value.Equals(javaValueType) && rpcValue is java.util.Map)
			{
				if (parameterizedType != null)
				{
					// Both keys and values are translated, with type arguments 0 and 1 of the Map
					// type.
					return rpcMapToJavaMap((java.util.Map)rpcValue, getMapKeyTypeParameter(parameterizedType), getMapValueTypeParameter(parameterizedType));
				}
				return rpcValue;
			}
			else if (javaValueType is java.lang.Class)
			{
				java.lang.Class @class = (java.lang.Class)javaValueType;
				// Enum is tested before the value-object check, so an enum type is always read
				// from its name.
				if (((java.lang.Class)ClassLiteral<java.lang.Enum>.Value).isAssignableFrom(@class))
				{
					return rpcValueToJavaEnum(rpcValue, @class);
				}
				if (isRpcValueObject(@class) && rpcValue is java.util.Map)
				{
					return rpcMapToJavaObject((java.util.Map)rpcValue, @class);
				}
				if (@class.isArray() && rpcValue is java.util.List)
				{
					// Primitive components need Array.set so the boxed results are unboxed into
					// the primitive array; object arrays can be filled directly.
					if (@class.getComponentType().isPrimitive())
					{
						return rpcListToJavaPrimitiveArray((java.util.List)rpcValue, @class.getComponentType());
					}
					return rpcListToJavaArray((java.util.List)rpcValue, @class.getComponentType());
				}
				// Last resort: a value already of the target class, such as a struct map for a
				// HashMap target, is returned unchanged.
				if (@class.isInstance(rpcValue))
				{
					return rpcValue;
				}
			}
			string message = new java.lang.StringBuilder().append("The value translation of RPC type ").append(java.lang.Object.instancehelper_getClass(rpcValue).getName()).append(" to Java type ").append(javaValueType).append(" is not supported.").toString();
			throw new java.lang.IllegalArgumentException(message);
		}
		
		/// <summary>
		/// Shortcut for the Automatic RPC type, which chooses the representation from the Java
		/// type.
		/// </summary>
		public virtual object javaValueToRpcValue(object javaValue, java.lang.reflect.Type javaValueType)
		{
			return this.javaValueToRpcValue(javaValue, javaValueType, de.cyteren.com.rpc.annotation.RpcValueType.Automatic);
		}

		public ValueTranslator()
		{
			this.version = 0;
		}
		
		public ValueTranslator(int version)
		{
			this.version = version;
		}

        public virtual void setFileTranslator(FileTranslator fileTranslator)
        {
            this.fileTranslator = fileTranslator;
        }

        /// <summary>
        /// Converts a Java value to an RPC value of the requested RPC type. The value must match
        /// the advertised class, null values are replaced by defaults where one exists, and then
        /// the rpcValueType chooses the converter. Non-Automatic scalar types reuse the
        /// objectToJava* coercions, so RpcValueType.Integer with a Double 3.9 gives Integer 3, and
        /// with the string "12" gives 12.
        /// </summary>
        public virtual object javaValueToRpcValue(object javaValue, java.lang.reflect.Type javaValueType, de.cyteren.com.rpc.annotation.RpcValueType rpcValueType)
		{
			Validate.notNull(rpcValueType, "No Rpc target type has been given for this translation.", new object[0]);
			Validate.notNull(javaValueType, "No Java source type has been given for this translation.", new object[0]);
			java.lang.reflect.ParameterizedType parameterizedType = null;
			if (javaValueType is java.lang.reflect.ParameterizedType)
			{
				parameterizedType = (java.lang.reflect.ParameterizedType)javaValueType;
				javaValueType = parameterizedType.getRawType();
			}
			java.lang.Class @class = null;
			if (javaValueType is java.lang.Class)
			{
				@class = (java.lang.Class)javaValueType;
				// Primitive classes are exempt because a boxed Integer is never an instance of
				// int.TYPE; for other classes a mismatched value fails here before any conversion.
				if (javaValue != null && !@class.isInstance(javaValue) && !@class.isPrimitive())
				{
					string message = new java.lang.StringBuilder().append("Given object of type ").append(java.lang.Object.instancehelper_getClass(javaValue).getName()).append(" does not match the advertised type ").append(@class.getName()).toString();
					throw new java.lang.IllegalArgumentException(message);
				}
			}
			if (@class != null)
			{
				// Null handling: an RpcValueObject class gets a fresh default instance, which is
				// then translated normally into a map of its field values; other classes with a
				// known default return that default at once, without passing through the
				// rpcValueType branches.
				if (javaValue == null)
				{
					if (isRpcValueObject(@class))
					{
						try
						{
							javaValue = @class.getDeclaredConstructor(new java.lang.Class[0], ValueTranslator.GetCallerId()).newInstance(new object[0], ValueTranslator.GetCallerId());
						}
						catch (java.lang.Exception)
						{
							// A class without a usable no-argument constructor only logs a
							// warning; javaValue stays null and the conversion continues with it.
							log.warn(new java.lang.StringBuilder().append("unable to create a default instance of ").append(@class.getSimpleName()).toString());
						}
					}
					else
					{
						object defaultValue = getDefaultValue(@class);
						if (defaultValue != null)
						{
							log.debug(new java.lang.StringBuilder().append("XML-RPC does not support null-values. Null-value will be replaced by default '").append(defaultValue).append("' for type ").append(@class.getSimpleName()).toString());
							return defaultValue;
						}
					}
				}
				if (rpcValueType == de.cyteren.com.rpc.annotation.RpcValueType.Automatic)
				{
					return this.javaValueToRpcAutomatic(javaValue, javaValueType, parameterizedType, @class);
				}
				if (rpcValueType == de.cyteren.com.rpc.annotation.RpcValueType.String)
				{
					return this.javaValueToRpcString(javaValue, @class);
				}
				if (rpcValueType == de.cyteren.com.rpc.annotation.RpcValueType.Integer)
				{
					return objectToJavaInteger(javaValue);
				}
				if (rpcValueType == de.cyteren.com.rpc.annotation.RpcValueType.Boolean)
				{
					return objectToJavaBoolean(javaValue);
				}
				if (rpcValueType == de.cyteren.com.rpc.annotation.RpcValueType.Double)
				{
					return objectToJavaDouble(javaValue);
				}
				if (rpcValueType == de.cyteren.com.rpc.annotation.RpcValueType.DateTime)
				{
					return objectToJavaDate(javaValue);
				}
				if (rpcValueType == de.cyteren.com.rpc.annotation.RpcValueType.Base64)
				{
					return objectToJavaByteArray(javaValue);
				}
				if (rpcValueType == de.cyteren.com.rpc.annotation.RpcValueType.Struct)
				{
					return this.javaValueToRpcMap(javaValue, parameterizedType, @class);
				}
				if (rpcValueType == de.cyteren.com.rpc.annotation.RpcValueType.Array)
				{
					return this.javaValueToRpcList(javaValue, parameterizedType, @class);
				}
			}
			// Also reached when javaValueType is not a Class, for example a type variable, since
			// @class stays null.
			string message2 = new java.lang.StringBuilder().append("The value translation to RPC type ").append(rpcValueType.name()).append(" of java type ").append(javaValueType).append(" is not supported.").toString();
			throw new java.lang.IllegalArgumentException(message2);
		}

		/// <summary>
		/// A class counts as a value object only when it carries the RpcValueObject annotation;
		/// those are sent as structs of their fields.
		/// </summary>
		private static bool isRpcValueObject(java.lang.Class javaClass)
		{
			return javaClass.isAnnotationPresent((java.lang.Class)ClassLiteral<de.cyteren.com.rpc.annotation.RpcValueObject>.Value);
		}

		/// <summary>
		/// Default sent in place of null for a declared type, checked with isAssignableFrom in this
		/// order. Long yields the string "0", which matches how Automatic mode sends Long values as
		/// strings; enums yield the empty string that rpcValueToJavaEnum reads back as null. Date
		/// yields the epoch. File and RpcFile ask the file translator for the id of a null file,
		/// and throw IllegalArgumentException when no file translator is set. Unknown classes
		/// return null, which lets the caller go on with a null value.
		/// </summary>
		internal virtual object getDefaultValue(java.lang.Class javaClass)
		{
			if (((java.lang.Class)ClassLiteral<java.lang.String>.Value).isAssignableFrom(javaClass))
			{
				return "";
			}
			if (((java.lang.Class)ClassLiteral<java.lang.Long>.Value).isAssignableFrom(javaClass))
			{
				return java.lang.String.valueOf(0L);
			}
			if (((java.lang.Class)ClassLiteral<java.lang.Boolean>.Value).isAssignableFrom(javaClass))
			{
				return java.lang.Boolean.valueOf(false);
			}
			if (((java.lang.Class)ClassLiteral<java.lang.Integer>.Value).isAssignableFrom(javaClass))
			{
				return java.lang.Integer.valueOf(0);
			}
			if (((java.lang.Class)ClassLiteral<java.lang.Double>.Value).isAssignableFrom(javaClass))
			{
				return java.lang.Double.valueOf(0.0);
			}
			if (((java.lang.Class)ClassLiteral<byte[]>.Value).isAssignableFrom(javaClass))
			{
				return new byte[0];
			}
			if (((java.lang.Class)ClassLiteral<java.util.List>.Value).isAssignableFrom(javaClass))
			{
				return java.util.Collections.emptyList();
			}
			if (((java.lang.Class)ClassLiteral<java.util.Map>.Value).isAssignableFrom(javaClass))
			{
				return java.util.Collections.emptyMap();
			}
			if (((java.lang.Class)ClassLiteral<java.util.Date>.Value).isAssignableFrom(javaClass))
			{
				return new java.util.Date(0L);
			}
			if (((java.lang.Class)ClassLiteral<java.lang.Enum>.Value).isAssignableFrom(javaClass))
			{
				return "";
			}
			if (((java.lang.Class)ClassLiteral<java.io.File>.Value).isAssignableFrom(javaClass))
			{
				return this.javaFileToRpcString(null);
			}
			if (((java.lang.Class)ClassLiteral<de.cyteren.com.rpc.services.filetransfer.RpcFile>.Value).isAssignableFrom(javaClass))
			{
				return this.javaRpcFileToRpcString(null);
			}
			return null;
		}

		/// <summary>
		/// Automatic mode: picks the RPC representation from the Java type. Pass-through types come
		/// first, then Long as text, maps, lists, arrays, enums, files and value objects. When none
		/// match, a value whose runtime class is a subclass of the declared class is retried with
		/// the runtime class; for example a value declared as Object that holds a Long becomes a
		/// string.
		/// </summary>
		private object javaValueToRpcAutomatic(object javaValue, java.lang.reflect.Type javaValueType, java.lang.reflect.ParameterizedType parameterizedType, java.lang.Class javaClass)
		{
			// Compared with the Type itself, so only the exact classes in the set pass through
			// unchanged, for example Integer 5 stays 5 and a Date stays a Date.
			if (requiresNoTranslationOnAutomataic(javaValueType))
			{
				return javaValue;
			}
			if (ClassLiteral<java.lang.Long>.Value.Equals(javaValueType) || java.lang.Long.TYPE.Equals(javaValueType))
			{
				// XML-RPC integers here stay Integer, so a Long is sent as text; 5000000000L
				// becomes "5000000000" and is read back by objectToJavaLong or objectToJavaNumber.
				return objectToJavaString(javaValue);
			}
			if (((java.lang.Class)ClassLiteral<java.util.Map>.Value).isAssignableFrom(javaClass))
			{
				// Map and List need their parameterized type; a raw declaration makes
				// getMapValueTypeParameter or getListValueTypeParameter throw.
				return this.javaMapToRpcMap((java.util.Map)javaValue, getMapValueTypeParameter(parameterizedType));
			}
			if (((java.lang.Class)ClassLiteral<java.util.List>.Value).isAssignableFrom(javaClass))
			{
				return this.javaListToRpcList((java.util.List)javaValue, getListValueTypeParameter(parameterizedType));
			}
			if (javaClass.isArray())
			{
				// toObjectArray boxes primitive arrays first; each element is then translated with
				// the component type, so int[] {1, 2} becomes a list of Integer 1 and 2 because
				// int is a pass-through type.
				return this.javaArrayToRpcList(toObjectArray(javaValue), javaClass.getComponentType());
			}
			if (((java.lang.Class)ClassLiteral<java.lang.Enum>.Value).isAssignableFrom(javaClass))
			{
				return javaEnumToRpcString((java.lang.Enum)javaValue);
			}
			if (ClassLiteral<java.io.File>.Value.Equals(javaClass))
			{
				return this.javaFileToRpcString((java.io.File)javaValue);
			}
			if (ClassLiteral<de.cyteren.com.rpc.services.filetransfer.RpcFile>.Value.Equals(javaClass))
			{
				return this.javaRpcFileToRpcString((de.cyteren.com.rpc.services.filetransfer.RpcFile)javaValue);
			}
			if (isRpcValueObject(javaClass))
			{
				return this.javaObjectToRpcMap(javaValue, javaClass);
			}
			if (javaValue != null)
			{
				java.lang.Class valueClass = java.lang.Object.instancehelper_getClass(javaValue);
				// The valueClass != javaClass test keeps this from recursing with the same class
				// forever.
				if (valueClass != javaClass && javaClass.isAssignableFrom(valueClass))
				{
					return this.javaValueToRpcAutomatic(javaValue, valueClass, parameterizedType, valueClass);
				}
			}
			string message = new java.lang.StringBuilder().append("The value translation to RPC type Automatic of java type ").append(javaValueType).append(" is not supported.").toString();
			throw new java.lang.IllegalArgumentException(message);
		}

		/// <summary>
		/// Enums use their constant name; everything else goes through objectToJavaString, so a
		/// Date becomes XML-RPC date text.
		/// </summary>
		private string javaValueToRpcString(object javaValue, java.lang.Class javaClass)
		{
			if (((java.lang.Class)ClassLiteral<java.lang.Enum>.Value).isAssignableFrom(javaClass))
			{
				return ValueTranslator.javaEnumToRpcString((java.lang.Enum)javaValue);
			}
			return this.objectToJavaString(javaValue);
		}

		/// <summary>
		/// Coerces to Integer. Other numbers narrow through intValue, so Double 3.9 gives 3;
		/// strings go through parseInt, whose NumberFormatException is not caught, so "abc" fails
		/// with it. Other types throw IllegalArgumentException.
		/// </summary>
		private static java.lang.Integer objectToJavaInteger(object value)
		{
			if (value == null)
			{
				return null;
			}
			if (value is java.lang.Integer)
			{
				return (java.lang.Integer)value;
			}
			if (value is java.lang.Number)
			{
				return java.lang.Integer.valueOf(((java.lang.Number)value).intValue());
			}
			if (value is string)
			{
				return java.lang.Integer.valueOf(java.lang.Integer.parseInt((string)value));
			}
			string message = new java.lang.StringBuilder().append("Cannot convert value of type ").append(java.lang.Object.instancehelper_getClass(value).getName()).append(" to Integer.").toString();
			throw new java.lang.IllegalArgumentException(message);
		}

		/// <summary>
		/// Coerces to Boolean. Strings: empty gives false, "false" in any letter case gives false,
		/// and every other text, including "no" or "0", gives true. Numbers: only a value equal to
		/// 0.0 gives false, so 0.5 gives true.
		/// </summary>
		private static java.lang.Boolean objectToJavaBoolean(object value)
		{
			if (value == null)
			{
				return null;
			}
			if (value is java.lang.Boolean)
			{
				return (java.lang.Boolean)value;
			}
			if (value is string)
			{
				string text = (string)value;
				if (string.IsNullOrEmpty(text))
				{
					return java.lang.Boolean.valueOf(false);
				}
				return java.lang.Boolean.valueOf(!"false".Equals(text, StringComparison.OrdinalIgnoreCase));
			}
			else
			{
				if (value is java.lang.Number)
				{
					return java.lang.Boolean.valueOf(!(((java.lang.Number)value).doubleValue() == 0.0));
				}
				string message = new java.lang.StringBuilder().append("Cannot convert value of type ").append(java.lang.Object.instancehelper_getClass(value).getName()).append(" to Boolean.").toString();
				throw new java.lang.IllegalArgumentException(message);
			}
		}

		/// <summary>
		/// Coerces to Double: other numbers widen through doubleValue, strings go through
		/// parseDouble, other types throw.
		/// </summary>
		private static java.lang.Double objectToJavaDouble(object value)
		{
			if (value == null)
			{
				return null;
			}
			if (value is java.lang.Double)
			{
				return (java.lang.Double)value;
			}
			if (value is java.lang.Number)
			{
				return java.lang.Double.valueOf(((java.lang.Number)value).doubleValue());
			}
			if (value is string)
			{
				return java.lang.Double.valueOf(java.lang.Double.parseDouble((string)value));
			}
			string message = new java.lang.StringBuilder().append("Cannot convert value of type ").append(java.lang.Object.instancehelper_getClass(value).getName()).append(" to Double.").toString();
			throw new java.lang.IllegalArgumentException(message);
		}

		private static java.util.Date objectToJavaDate(object value)
		{
			if (value == null)
			{
				return null;
			}
			if (value is java.util.Date)
			{
				return (java.util.Date)value;
			}
			// Strings are parsed with the XML-RPC date parser; a ParseException is rethrown as
			// NumberFormatException carrying the text.
			if (value is string)
			{
				try
				{
					return de.cyteren.com.rpc.xmlrpc.XmlRpcObjectParser.parseDate((string)value);
				}
				catch (java.text.ParseException)
				{
					string message = new java.lang.StringBuilder().append("Failed to parse value ").append(value).append(" to Date.").toString();
					throw new java.lang.NumberFormatException(message);
				}
			}
			string message2 = new java.lang.StringBuilder().append("Cannot convert value of type ").append(java.lang.Object.instancehelper_getClass(value).getName()).append(" to Date.").toString();
			throw new java.lang.IllegalArgumentException(message2);
		}

		/// <summary>
		/// No conversion is done for byte arrays: the value must already be a byte[], which is
		/// returned as the same instance.
		/// </summary>
		private static byte[] objectToJavaByteArray(object value)
		{
			if (value == null)
			{
				return null;
			}
			if (byteArrayClass.isInstance(value))
			{
				return (byte[])value;
			}
			string message = new java.lang.StringBuilder().append("Cannot convert value of type ").append(java.lang.Object.instancehelper_getClass(value).getName()).append(" to byte[].").toString();
			throw new java.lang.IllegalArgumentException(message);
		}

		/// <summary>
		/// Struct target: only maps and RpcValueObject classes can become a struct; any other class
		/// throws.
		/// </summary>
		private java.util.Map javaValueToRpcMap(object javaValue, java.lang.reflect.ParameterizedType parameterizedType, java.lang.Class javaClass)
		{
			if (((java.lang.Class)ClassLiteral<java.util.Map>.Value).isAssignableFrom(javaClass))
			{
				return this.javaMapToRpcMap((java.util.Map)javaValue, getMapValueTypeParameter(parameterizedType));
			}
			if (isRpcValueObject(javaClass))
			{
				return this.javaObjectToRpcMap(javaValue, javaClass);
			}
			string message = new java.lang.StringBuilder().append("The value translation to RPC type Struct of java type ").append(javaClass).append(" is not supported.").toString();
			throw new java.lang.IllegalArgumentException(message);
		}

		/// <summary>
		/// Array target: lists and Java arrays are accepted; a primitive array is boxed first by
		/// toObjectArray.
		/// </summary>
		private java.util.List javaValueToRpcList(object javaValue, java.lang.reflect.ParameterizedType parameterizedType, java.lang.Class javaClass)
		{
			if (((java.lang.Class)ClassLiteral<java.util.List>.Value).isAssignableFrom(javaClass))
			{
				return this.javaListToRpcList((java.util.List)javaValue, getListValueTypeParameter(parameterizedType));
			}
			if (javaClass.isArray())
			{
				return this.javaArrayToRpcList(toObjectArray(javaValue), javaClass.getComponentType());
			}
			string message = new java.lang.StringBuilder().append("The value translation to RPC type Array of java type ").append(javaClass).append(" is not supported.").toString();
			throw new java.lang.IllegalArgumentException(message);
		}

		/// <summary>
		/// Every File is wrapped in an RpcFile so both file kinds reach the file translator through
		/// one path; null stays null.
		/// </summary>
		private string javaFileToRpcString(java.io.File file)
		{
			if (file == null)
			{
				return this.javaRpcFileToRpcString(null);
			}
			return this.javaRpcFileToRpcString(new de.cyteren.com.rpc.services.filetransfer.RpcFile(file));
		}

		/// <summary>
		/// The file translator turns the file into the id string sent over the wire;
		/// objectToJavaRpcFile performs the reverse with translateFileIdToFile.
		/// </summary>
		private string javaRpcFileToRpcString(de.cyteren.com.rpc.services.filetransfer.RpcFile rpcFile)
		{
			if (this.fileTranslator != null)
			{
				return this.fileTranslator.translateFileToFileId(rpcFile);
			}
			string message = "Automatic file transfer is not enabled for this RPC call. Are you missing an RpcFileTransfer annotation.";
			throw new java.lang.IllegalArgumentException(message);
		}

		/// <summary>
		/// Null enums become the empty string, which rpcValueToJavaEnum turns back into null.
		/// </summary>
		private static string javaEnumToRpcString(java.lang.Enum value)
		{
			if (value != null)
			{
				return value.name();
			}
			return "";
		}

		/// <summary>
		/// Null stays null and Date uses the XML-RPC serializer; all other values use ToString.
		/// </summary>
		private string objectToJavaString(object value)
		{
			if (value is java.util.Date)
			{
				return de.cyteren.com.rpc.xmlrpc.XmlRpcObjectSerializer.serializeDate((java.util.Date)value);
			}
			if (value != null)
			{
				return value.ToString();
			}
			return null;
		}

		private static bool requiresNoTranslationOnAutomataic(java.lang.reflect.Type type)
		{
			return ValueTranslator.classesRequiringNoTranslationOnAutomatic.contains(type);
		}

		/// <summary>
		/// Index 1 is the value type of Map&lt;K, V&gt;; a null argument, from a raw Map, throws
		/// through Validate.notNull.
		/// </summary>
		private static java.lang.reflect.Type getMapValueTypeParameter(java.lang.reflect.ParameterizedType parameterizedType)
		{
			Validate.notNull(parameterizedType, "The value translation only supports parameterized map types.", new object[0]);
			return getTypeParameter(parameterizedType, 1);
		}

		/// <summary>
		/// Builds a new HashMap whose keys are always strings via ToString, so Integer key 7
		/// becomes "7"; two keys with the same text, such as 1 and "1", end as one entry holding
		/// the value iterated last. Values are translated with the Map's value type, and a null map
		/// gives an empty map.
		/// </summary>
		private java.util.Map javaMapToRpcMap(java.util.Map javaMap, java.lang.reflect.Type valueType)
		{
			java.util.HashMap hashMap = new java.util.HashMap();
			if (javaMap != null)
			{
				java.util.Iterator iterator = javaMap.entrySet().iterator();
				while (true)
				{
					if (!iterator.hasNext())
					{
						break;
					}
					java.util.Map.Entry entry = (java.util.Map.Entry)iterator.next();
					hashMap.put(entry.getKey().ToString(), this.javaValueToRpcValue(entry.getValue(), valueType));
				}
			}
			return hashMap;
		}

		/// <summary>
		/// Index 0 is the element type of List&lt;E&gt;; a null argument, from a raw List, throws
		/// through Validate.notNull.
		/// </summary>
		private static java.lang.reflect.Type getListValueTypeParameter(java.lang.reflect.ParameterizedType parameterizedType)
		{
			Validate.notNull(parameterizedType, "The value translation only supports parameterized list types.", new object[0]);
			return getTypeParameter(parameterizedType, 0);
		}

		/// <summary>
		/// Each element goes through javaValueToRpcValue with the declared element type, so null
		/// elements may be replaced by type defaults; a null list gives an empty list.
		/// </summary>
		private java.util.List javaListToRpcList(java.util.List javaList, java.lang.reflect.Type elementType)
		{
			java.util.LinkedList linkedList = new java.util.LinkedList();
			if (javaList != null)
			{
				java.util.Iterator iterator = javaList.iterator();
				while (true)
				{
					if (!iterator.hasNext())
					{
						break;
					}
					object element = iterator.next();
					linkedList.add(this.javaValueToRpcValue(element, elementType));
				}
			}
			return linkedList;
		}

		/// <summary>
		/// Same as javaListToRpcList for arrays already turned into object[]; a null array gives an
		/// empty list.
		/// </summary>
		private java.util.List javaArrayToRpcList(object[] javaArray, java.lang.reflect.Type elementType)
		{
			java.util.LinkedList linkedList = new java.util.LinkedList();
			if (javaArray != null)
			{
				object[] array = javaArray;
				int num = array.Length;
				int i = 0;
				while (i < num)
				{
					object element = array[i];
					linkedList.add(this.javaValueToRpcValue(element, elementType));
					i++;
				}
			}
			return linkedList;
		}

		/// <summary>
		/// Builds a struct from the fields that ValueField reports for this class and version. Each
		/// value is translated with the field's own generic type and RPC type, and stored under its
		/// RPC name. A null object gives an empty map.
		/// </summary>
		internal virtual java.util.Map javaObjectToRpcMap(object javaObject, java.lang.Class javaClass)
		{
			java.util.HashMap hashMap = new java.util.HashMap();
			if (javaObject != null)
			{
				java.util.List list = ValueField.findRpcValueFieldsForVersion(javaClass, this.version, false);
				java.util.Iterator iterator = list.iterator();
				while (true)
				{
					if (!iterator.hasNext())
					{
						break;
					}
					ValueField valueField = (ValueField)iterator.next();
					object valueOfInstance = valueField.getValueOfInstance(javaObject);
					object value = this.javaValueToRpcValue(valueOfInstance, valueField.getGenericType(), valueField.getRpcType());
					hashMap.put(valueField.getRpcName(), value);
				}
			}
			return hashMap;
		}

		/// <summary>
		/// Coerces to Long: numbers through longValue, so Double 2.7 gives 2; strings through
		/// parseLong; other types throw IllegalArgumentException.
		/// </summary>
		private static java.lang.Long objectToJavaLong(object value)
		{
			if (value == null)
			{
				return null;
			}
			if (value is java.lang.Number)
			{
				return java.lang.Long.valueOf(((java.lang.Number)value).longValue());
			}
			if (value is string)
			{
				return java.lang.Long.valueOf(java.lang.Long.parseLong((string)value));
			}
			string message = new java.lang.StringBuilder().append("Cannot convert value of type ").append(java.lang.Object.instancehelper_getClass(value).getName()).append(" to Long.").toString();
			throw new java.lang.IllegalArgumentException(message);
		}

		/// <summary>
		/// Reuses the RpcFile path and unwraps the File from it; null stays null.
		/// </summary>
		private java.io.File objectToJavaFile(object value)
		{
			de.cyteren.com.rpc.services.filetransfer.RpcFile rpcFile = this.objectToJavaRpcFile(value);
			if (rpcFile == null)
			{
				return null;
			}
			return rpcFile.getFile();
		}

		/// <summary>
		/// Only a string file id can become a file, and only with a file translator present; both
		/// failures throw IllegalArgumentException.
		/// </summary>
		private de.cyteren.com.rpc.services.filetransfer.RpcFile objectToJavaRpcFile(object value)
		{
			if (value == null)
			{
				return null;
			}
			if (value is string)
			{
				if (this.fileTranslator != null)
				{
					return this.fileTranslator.translateFileIdToFile((string)value);
				}
				string message = "Automatic file transfer is not enabled for this RPC call. Are you missing an RpcFileTransfer annotation.";
				throw new java.lang.IllegalArgumentException(message);
			}
			string message2 = new java.lang.StringBuilder().append("Cannot convert value of type ").append(java.lang.Object.instancehelper_getClass(value).getName()).append(" to File.").toString();
			throw new java.lang.IllegalArgumentException(message2);
		}

		/// <summary>
		/// Accepts any Number as is. A string is tried as int, then long, then double, and the
		/// first parse that succeeds wins: "42" gives Integer 42, "3000000000" gives Long, "1.5"
		/// gives Double. A string that none of them accept, and any other type, falls through to
		/// the exception.
		/// </summary>
		private static java.lang.Number objectToJavaNumber(object value)
		{
			if (value == null)
			{
				return null;
			}
			if (value is java.lang.Number)
			{
				return (java.lang.Number)value;
			}
			if (value is string)
			{
				string text = (string)value;
				try
				{
					return java.lang.Integer.valueOf(java.lang.Integer.parseInt(text));
				}
				catch (java.lang.NumberFormatException)
				{
				}
				try
				{
					return java.lang.Long.valueOf(java.lang.Long.parseLong(text));
				}
				catch (java.lang.NumberFormatException)
				{
				}
				try
				{
					return java.lang.Double.valueOf(java.lang.Double.parseDouble(text));
				}
				catch (java.lang.NumberFormatException)
				{
				}
			}
			string message = new java.lang.StringBuilder().append("Cannot convert value of type ").append(java.lang.Object.instancehelper_getClass(value).getName()).append(" to Integer.").toString();
			throw new java.lang.IllegalArgumentException(message);
		}

		private java.util.List rpcListToJavaList(java.util.List rpcList, java.lang.reflect.Type elementType)
		{
			// Always returns a new ArrayList sized to the input; each element is translated to the
			// element type.
			java.util.ArrayList arrayList = new java.util.ArrayList(rpcList.size());
			java.util.Iterator iterator = rpcList.iterator();
			while (true)
			{
				if (!iterator.hasNext())
				{
					break;
				}
				object element = iterator.next();
				arrayList.add(this.rpcValueToJavaValue(element, elementType));
			}
			return arrayList;
		}

		/// <summary>
		/// Index 0 is the key type of Map&lt;K, V&gt;.
		/// </summary>
		private static java.lang.reflect.Type getMapKeyTypeParameter(java.lang.reflect.ParameterizedType parameterizedType)
		{
			Validate.notNull(parameterizedType, "The value translation only supports parameterized map types.", new object[0]);
			return getTypeParameter(parameterizedType, 0);
		}

		/// <summary>
		/// Keys are translated as well as values, so a struct key "7" becomes Integer 7 for
		/// Map&lt;Integer, V&gt;; keys that translate to equal objects keep the value of the one
		/// iterated last.
		/// </summary>
		private java.util.Map rpcMapToJavaMap(java.util.Map rpcMap, java.lang.reflect.Type keyType, java.lang.reflect.Type valueType)
		{
			java.util.HashMap hashMap = new java.util.HashMap();
			java.util.Iterator iterator = rpcMap.entrySet().iterator();
			while (true)
			{
				if (!iterator.hasNext())
				{
					break;
				}
				java.util.Map.Entry entry = (java.util.Map.Entry)iterator.next();
				object key = this.rpcValueToJavaValue(entry.getKey(), keyType);
				object value = this.rpcValueToJavaValue(entry.getValue(), valueType);
				hashMap.put(key, value);
			}
			return hashMap;
		}

		/// <summary>
		/// The empty string maps back to null, matching javaEnumToRpcString; other strings go to
		/// Enum.valueOf, which throws for names the enum does not declare.
		/// </summary>
		private static java.lang.Enum rpcValueToJavaEnum(object value, java.lang.Class enumClass)
		{
			if (value == null)
			{
				return null;
			}
			if (value is string)
			{
				if ("".Equals(value))
				{
					return null;
				}
                java.lang.Class enumType = enumClass;
				return java.lang.Enum.valueOf(enumType, (string)value);
			}
			string message = new java.lang.StringBuilder().append("Cannot convert value of type ").append(java.lang.Object.instancehelper_getClass(value).getName()).append(" to enum type ").append(enumClass.getName()).append(".").toString();
			throw new java.lang.IllegalArgumentException(message);
		}

		/// <summary>
		/// Rebuilds a value object from a struct. An empty map yields null, not an empty object, so
		/// a struct sent for a null field comes back as null. Otherwise a no-argument instance is
		/// filled field by field.
		/// </summary>
		private object rpcMapToJavaObject(java.util.Map rpcMap, java.lang.Class javaClass)
		{
			if (rpcMap.isEmpty())
			{
				return null;
			}
			object obj;
			try
			{
				obj = javaClass.getDeclaredConstructor(new java.lang.Class[0], ValueTranslator.GetCallerId()).newInstance(new object[0], ValueTranslator.GetCallerId());
			}
			catch (java.lang.Exception)
			{
				string message = new java.lang.StringBuilder().append("The type ").append(javaClass.getName()).append(" must have a public constructor without parameters to be used in value translation.").toString();
				throw new java.lang.IllegalArgumentException(message);
			}
			java.util.List list = ValueField.findRpcValueFieldsForVersion(javaClass, this.version, true);
			java.util.Iterator iterator = list.iterator();
			while (true)
			{
				if (!iterator.hasNext())
				{
					break;
				}
				ValueField valueField = (ValueField)iterator.next();
				object fieldValue = rpcMap.get(valueField.getRpcName());
				// Missing keys and values that translate to null leave the field at whatever the
				// constructor set, so partial structs keep those defaults.
				if (fieldValue != null)
				{
					fieldValue = this.rpcValueToJavaValue(fieldValue, valueField.getGenericType());
				}
				if (fieldValue != null)
				{
					valueField.setValueOfInstance(obj, fieldValue);
				}
			}
			return obj;
		}

		/// <summary>
		/// Creates a typed array of the component class sized to the list, so a List with three
		/// items for String[] yields a String[3]; the cast to object[] holds for reference
		/// components only, which is why primitive components take rpcListToJavaPrimitiveArray.
		/// </summary>
		private object[] rpcListToJavaArray(java.util.List rpcList, java.lang.Class componentType)
		{
			object[] array = (object[])java.lang.reflect.Array.newInstance(componentType, rpcList.size());
			int index = 0;
			java.util.Iterator iterator = rpcList.iterator();
			while (iterator.hasNext())
			{
				object element = iterator.next();
				array[index] = this.rpcValueToJavaValue(element, componentType);
				index++;
			}
			return array;
		}
		
		/// <summary>
		/// The cast selects the Type overload; without it this call would resolve to this same
		/// method and never end.
		/// </summary>
		public virtual object rpcValueToJavaValue(object rpcValue, java.lang.Class javaValueType)
		{
			return this.rpcValueToJavaValue(rpcValue, (java.lang.reflect.Type)javaValueType);
		}
		
		/// <summary>
		/// Public entry for maps with plain Class key and value types; all three arguments are
		/// checked for null before the private overload runs.
		/// </summary>
		public virtual java.util.Map rpcMapToJavaMap(java.util.Map rpcMap, java.lang.Class javaMapKeyType, java.lang.Class javaMapValueType)
		{
			Validate.notNull(javaMapValueType, "No Java map value type has been given for this translation.", new object[0]);
			Validate.notNull(javaMapKeyType, "No Java map key type has been given for this translation.", new object[0]);
			Validate.notNull(rpcMap, "No Java map has been given for this translation.", new object[0]);
			return this.rpcMapToJavaMap(rpcMap, (java.lang.reflect.Type)javaMapKeyType, (java.lang.reflect.Type)javaMapValueType);
		}
		
		/// <summary>
		/// Public entry for lists with a plain Class element type; the list and the type must not
		/// be null.
		/// </summary>
		public virtual java.util.List rpcListToJavaList(java.util.List rpcList, java.lang.Class javaListElementType)
		{
			Validate.notNull(javaListElementType, "No Java element type has been given for this translation.", new object[0]);
			Validate.notNull(rpcList, "No Rpc list has been given for this translation.", new object[0]);
			return this.rpcListToJavaList(rpcList, (java.lang.reflect.Type)javaListElementType);
		}
		
		/// <summary>
		/// Public entry; only the value type is checked, and a null map still gives an empty map.
		/// </summary>
		public virtual java.util.Map javaMapToRpcMap(java.util.Map javaMap, java.lang.Class javaMapValueType)
		{
			Validate.notNull(javaMapValueType, "No Java map value type has been given for this translation.", new object[0]);
			return this.javaMapToRpcMap(javaMap, (java.lang.reflect.Type)javaMapValueType);
		}
		
		/// <summary>
		/// Public entry; only the element type is checked, and a null list still gives an empty
		/// list.
		/// </summary>
		public virtual java.util.List javaListToRpcList(java.util.List javaList, java.lang.Class javaListElementType)
		{
			Validate.notNull(javaListElementType, "No Java element type has been given for this translation.", new object[0]);
			return this.javaListToRpcList(javaList, (java.lang.reflect.Type)javaListElementType);
		}

		public virtual FileTranslator getFileTranslator()
		{
			return this.fileTranslator;
		}

		/// <summary>
		/// Arrays that already cast to object[] are returned as the same instance; primitive arrays
		/// are copied element by element through Array.get, which boxes each value, for example
		/// int[] {1, 2} becomes two Integer objects.
		/// </summary>
		private static object[] toObjectArray(object javaArray)
		{
			if (javaArray == null)
			{
				return null;
			}
			object[] objects = javaArray as object[];
			if (objects != null)
			{
				return objects;
			}
			int length = java.lang.reflect.Array.getLength(javaArray);
			object[] result = new object[length];
			for (int i = 0; i < length; i++)
			{
				result[i] = java.lang.reflect.Array.get(javaArray, i);
			}
			return result;
		}

		/// <summary>
		/// Array.set unboxes each translated wrapper into the primitive slot; for an int array the
		/// list ["1", "2"] is parsed by objectToJavaInteger and stored as 1 and 2.
		/// </summary>
		private object rpcListToJavaPrimitiveArray(java.util.List rpcList, java.lang.Class componentType)
		{
			object array = java.lang.reflect.Array.newInstance(componentType, rpcList.size());
			int index = 0;
			java.util.Iterator iterator = rpcList.iterator();
			while (iterator.hasNext())
			{
				object element = iterator.next();
				java.lang.reflect.Array.set(array, index, this.rpcValueToJavaValue(element, componentType));
				index++;
			}
			return array;
		}

		/// <summary>
		/// No bounds check: the index must exist among the actual type arguments of the given type.
		/// </summary>
		private static java.lang.reflect.Type getTypeParameter(java.lang.reflect.ParameterizedType parameterizedType, int index)
		{
			return parameterizedType.getActualTypeArguments()[index];
		}

		/// <summary>
		/// Only the exact classes File and RpcFile count, not subclasses; this decides where
		/// isFileTranslationRequiredForType answers true.
		/// </summary>
		private static bool isTranslatableFileType(java.lang.Class javaClass)
		{
			return ClassLiteral<java.io.File>.Value.Equals(javaClass) || ClassLiteral<de.cyteren.com.rpc.services.filetransfer.RpcFile>.Value.Equals(javaClass);
		}

		/// <summary>
		/// Creates the shared instance on first use and returns the same one afterwards.
		/// </summary>
		internal static ikvm.@internal.CallerID GetCallerId()
		{
			if (callerId == null)
			{
				callerId = new CallerIdImpl();
			}
			return callerId;
		}

		private sealed class CallerIdImpl : ikvm.@internal.CallerID
		{
			internal CallerIdImpl()
			{
			}
		}
	}
}
