/*
 * Binds one reflected interface method to the implementation instance held by an RpcObject, so it
 * can be called under an RPC name. The constructor works out, once, the method's public name (from
 * the object's prefix, its interface and an optional suffix), any auth token type declared on the
 * method, and the file transfer translator for the call. invoke calls the Java method reflectively
 * on the object's instance. getRequiredAuthType lets a method-level requirement override the
 * object-level one.
 */
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.common.valuetranslation;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;

namespace de.cyteren.com.rpc.server
{
    internal class ObjectBoundRpcMethod : java.lang.Object, RpcMethod
    {
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private java.lang.reflect.Method method;

        [Signature("Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private java.lang.Class requiredAuthType;

        /// <summary>
        /// The owning RpcObject. It supplies the instance that invoke calls, the interface, and the
        /// fallback auth type.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        [Signature("Lde/cyteren/com/rpc/server/RpcObject<*>;")]
        private RpcObject rpcOject;

        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private string name;

        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private AutomaticFileTransfer automaticFileTransfer;

        /// <summary>
        /// Created lazily by GetCallerId and shared by every instance of this class.
        /// </summary>
        private static CallerID callerId;

        [Signature("(Lde/cyteren/com/rpc/server/RpcObject<*>;Ljava/lang/reflect/Method;Ljava/lang/String;)V")]
        [LineNumberTable(new byte[]
        {
            159, 175, 104, 103, 103, 104, 39, 138, 108, 103,
            50, 138
        })]
        internal ObjectBoundRpcMethod(RpcObject rpcObject, java.lang.reflect.Method method, string rpcMethodNameSuffix)
        {
            this.method = method;
            this.rpcOject = rpcObject;
            // The constructor dereferences rpcObject, so a null object fails here. The name and
            // requiredAuthType must be set before the file transfer is created, because that call
            // receives both values.
            this.name = RpcObjectRegistry.computeRpcMethodName(rpcObject.getNamePrefix(), rpcObject.getRpcInterface(),
                method, rpcMethodNameSuffix);
            // May be null when the method declares no token type of its own. getRequiredAuthType
            // then falls back to the object's type.
            this.requiredAuthType = ReflectionUtils.determineAuthTokenTypeOfMethod(method);
            this.automaticFileTransfer =
                AutomaticFileTransfer.createAutomaticFileTransferForCall(this.rpcOject.getRpcInterface(), method,
                    this.name, this.requiredAuthType);
        }

        public virtual java.lang.reflect.Method getMethod()
        {
            return this.method;
        }

        [Signature("()Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
        [LineNumberTable(new byte[]
        {
            6, 104, 135
        })]
        public virtual java.lang.Class getRequiredAuthType()
        {
            // The method-level type wins. For example, method type null and object type X returns
            // X, while method type Y and object type X returns Y.
            if (this.requiredAuthType != null)
            {
                return this.requiredAuthType;
            }
            else
            {
                return this.rpcOject.getRequiredAuthType();
            }
        }

        public virtual string getName()
        {
            return this.name;
        }

        [LineNumberTable(76)]
        public override string toString()
        {
            return new java.lang.StringBuilder().append("RpcMethod [name=").append(this.name).append(", method=")
                .append((object) this.method).append(", requiredAuthType=").append((object) this.requiredAuthType)
                .append(", object=").append((object) this.rpcOject).append("]").toString();
        }

        [Throws(new string[] {"java.lang.IllegalArgumentException", "java.lang.IllegalAccessException", "java.lang.reflect.InvocationTargetException"})]
        [LineNumberTable(86)]
        public virtual object invoke(object[] parameters)
        {
            // Runs on the object's current instance with the shared caller id.
            // IllegalArgumentException, IllegalAccessException and InvocationTargetException
            // propagate unchanged to IncomingRequestProcessor, which classifies them.
            return this.method.invoke(this.rpcOject.getRpcInstance(), parameters,
                ObjectBoundRpcMethod.GetCallerId());
        }

        [Signature("()Ljava/lang/Class<*>;")]
        [LineNumberTable(94)]
        public virtual java.lang.Class getRpcInterface()
        {
            return this.rpcOject == null ? null : this.rpcOject.getRpcInterface();
        }

        public virtual FileTranslator getFileTranslator()
        {
            // The translator was built in the constructor. RpcObject checks whether it is an
            // AutomaticFileTransfer when collecting transfers.
            return (FileTranslator) this.automaticFileTransfer;
        }

        internal static CallerID GetCallerId()
        {
            // Created on first use and returned on every later call.
            if (ObjectBoundRpcMethod.callerId == null)
            {
                ObjectBoundRpcMethod.callerId = new ObjectBoundCallerId();
            }

            return ObjectBoundRpcMethod.callerId;
        }

        /// <summary>
        /// Marker subclass, instantiated only by GetCallerId, whose instance is passed as the
        /// caller identity to the reflective invoke.
        /// </summary>
        private sealed class ObjectBoundCallerId : CallerID
        {
            internal ObjectBoundCallerId()
            {
            }
        }
    }
}
