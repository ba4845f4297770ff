/*
 * Reflection helpers for RPC interfaces. They look up an annotation on a method, falling back to
 * the method's interface, and find the auth token type that an RpcAuthRequired annotation names.
 * They also reduce a reflected Type to its Class and decide whether a value's class fits an
 * expected parameter or return class. findRpcAnnotation chains the method lookup and the interface
 * lookup, so an annotation on the method takes precedence over one on the interface. All members
 * are static and the constructor is private.
 */
namespace de.cyteren.com.rpc.common
{
    using java.lang;
    using java.lang.annotation;
    using java.lang.reflect;
    using de.cyteren.com.rpc.annotation;
    using IKVM.Runtime;
    
    public class ReflectionUtils : Object
    {
        /// <summary>
        /// Returns the method's annotation if it has one, otherwise the interface's, otherwise
        /// null; either argument may be null because both lookups check for it.
        /// </summary>
        public static java.lang.annotation.Annotation findRpcAnnotation(java.lang.Class annotationClass, java.lang.Class rpcInterface, java.lang.reflect.Method rpcProcedure)
        {
            var annotation = findRpcAnnotationFromMethod(annotationClass, rpcProcedure);
            if (annotation != null)
            {
                return annotation;
            }
            return findRpcAnnotationFromInterface(annotationClass, rpcInterface);
        }

        /// <summary>
        /// A plain Class is returned unchanged, and a parameterized type such as List&lt;String&gt;
        /// yields its raw class List. Any other Type, such as a type variable or wildcard, or a
        /// parameterized type whose raw type is not a Class, throws IllegalArgumentException.
        /// </summary>
        public static java.lang.Class getClassOfType(java.lang.reflect.Type type)
        {
            if ((object)type is java.lang.Class)
            {
                return (java.lang.Class) type;
            }
            if ((object)type is ParameterizedType)
            {
                var rawType = ((ParameterizedType) type).getRawType();
                if ((object)rawType is java.lang.Class)
                {
                    return (java.lang.Class) rawType;
                }
            }
            throw new IllegalArgumentException("The raw type of given parameterized type " + type + " is not a class.");
        }

        /// <summary>
        /// Returns true when expected is void (any value is accepted), when the classes are equal
        /// or expected is a supertype, or when one side is a primitive and the other is its
        /// wrapper, in either direction. For example, expected int with actual Integer passes, but
        /// expected long with actual Integer fails because no widening is done.
        /// </summary>
        public static bool isActualClassCompatibleToExpectedClass(java.lang.Class expected, java.lang.Class actual)
        {
            if (expected.Equals(java.lang.Void.TYPE))
            {
                return true;
            }
            if (expected.Equals(actual))
            {
                return true;
            }
            if (expected.isAssignableFrom(actual))
            {
                return true;
            }
            // A primitive class is never assignable from its wrapper, so each pair must be matched
            // explicitly; this block covers a primitive expected class with a wrapper actual
            // class.
            if (expected.Equals(java.lang.Integer.TYPE) && actual.Equals(ClassLiteral<java.lang.Integer>.Value))
            {
                return true;
            }
            if (expected.Equals(java.lang.Boolean.TYPE) && actual.Equals(ClassLiteral<java.lang.Boolean>.Value))
            {
                return true;
            }
            if (expected.Equals(java.lang.Float.TYPE) && actual.Equals(ClassLiteral<java.lang.Float>.Value))
            {
                return true;
            }
            if (expected.Equals(java.lang.Double.TYPE) && actual.Equals(ClassLiteral<java.lang.Double>.Value))
            {
                return true;
            }
            if (expected.Equals(java.lang.Long.TYPE) && actual.Equals(ClassLiteral<java.lang.Long>.Value))
            {
                return true;
            }
            if (expected.Equals(java.lang.Byte.TYPE) && actual.Equals(ClassLiteral<java.lang.Byte>.Value))
            {
                return true;
            }
            if (expected.Equals(java.lang.Short.TYPE) && actual.Equals(ClassLiteral<java.lang.Short>.Value))
            {
                return true;
            }
            if (expected.Equals(java.lang.Character.TYPE) && actual.Equals(ClassLiteral<java.lang.Character>.Value))
            {
                return true;
            }
            // The reverse direction: a wrapper expected class with a primitive actual class.
            if (expected.Equals(ClassLiteral<java.lang.Integer>.Value) && actual.Equals(java.lang.Integer.TYPE))
            {
                return true;
            }
            if (expected.Equals(ClassLiteral<java.lang.Boolean>.Value) && actual.Equals(java.lang.Boolean.TYPE))
            {
                return true;
            }
            if (expected.Equals(ClassLiteral<java.lang.Float>.Value) && actual.Equals(java.lang.Float.TYPE))
            {
                return true;
            }
            if (expected.Equals(ClassLiteral<java.lang.Double>.Value) && actual.Equals(java.lang.Double.TYPE))
            {
                return true;
            }
            if (expected.Equals(ClassLiteral<java.lang.Long>.Value) && actual.Equals(java.lang.Long.TYPE))
            {
                return true;
            }
            if (expected.Equals(ClassLiteral<java.lang.Byte>.Value) && actual.Equals(java.lang.Byte.TYPE))
            {
                return true;
            }
            if (expected.Equals(ClassLiteral<java.lang.Short>.Value) && actual.Equals(java.lang.Short.TYPE))
            {
                return true;
            }
            if (expected.Equals(ClassLiteral<java.lang.Character>.Value) && actual.Equals(java.lang.Character.TYPE))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The instance's concrete class takes precedence; the interface is consulted only when
        /// that class has no RpcAuthRequired annotation, and null means neither carries one.
        /// rpcInstance must not be null, since getClass is called on it.
        /// </summary>
        public static java.lang.Class determineAuthTokenTypeOfRpcInstanceOrInterface(object rpcInstance, java.lang.Class rpcInterface)
        {
            var type = determineAuthTokenTypeOfClass(java.lang.Object.instancehelper_getClass(rpcInstance));
            if (type == null)
            {
                type = determineAuthTokenTypeOfClass(rpcInterface);
            }
            return type;
        }

        public static java.lang.annotation.Annotation findRpcAnnotationFromMethod(java.lang.Class annotationClass, java.lang.reflect.Method rpcMethod)
        {
            if (rpcMethod == null)
            {
                return null;
            }
            if (!rpcMethod.isAnnotationPresent(annotationClass))
            {
                return null;
            }
            return rpcMethod.getAnnotation(annotationClass);
        }

        public static java.lang.annotation.Annotation findRpcAnnotationFromInterface(java.lang.Class annotationClass, java.lang.Class rpcInterface)
        {
            if (rpcInterface == null)
            {
                return null;
            }
            if (!rpcInterface.isAnnotationPresent(annotationClass))
            {
                return null;
            }
            return rpcInterface.getAnnotation(annotationClass);
        }

        private static java.lang.Class determineAuthTokenTypeOfClass(java.lang.Class annotatedClass)
        {
            // getAnnotation returns null when the annotation is absent, which leads to the null
            // result.
            var authRequired = (RpcAuthRequired) annotatedClass.getAnnotation(ClassLiteral<RpcAuthRequired>.Value);
            if (authRequired != null)
            {
                return authRequired.value();
            }
            return null;
        }

        private ReflectionUtils()
        {
        }

        /// <summary>
        /// Method-level counterpart of determineAuthTokenTypeOfClass; unlike
        /// findRpcAnnotationFromMethod, it does not accept a null method.
        /// </summary>
        public static java.lang.Class determineAuthTokenTypeOfMethod(java.lang.reflect.Method rpcMethod)
        {
            var authRequired = (RpcAuthRequired) rpcMethod.getAnnotation(ClassLiteral<RpcAuthRequired>.Value);
            if (authRequired != null)
            {
                return authRequired.value();
            }
            return null;
        }
    }
}
