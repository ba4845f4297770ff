/*
 * Pairs an implementation instance with the interface it serves over RPC, together with a name
 * prefix, an object name, an auth token type and a list of RpcMethods. The private constructor
 * validates the inputs and settles the name and auth type, but leaves the method list empty.
 * createRpcObjectWithInterfaceMethods fills the list with one ObjectBoundRpcMethod per public
 * method of the interface. createRpcObjectWithoutMethods lets callers add selected methods through
 * createAndAddRpcMethod. File transfers and RPC services are gathered from the methods on each
 * call, so they follow the list as it currently stands.
 */
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.common.valuetranslation;
using de.cyteren.com.rpc.services;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using org.apache.commons.lang3;
using j = java;

namespace de.cyteren.com.rpc.server
{
    [Signature("<RpcInterface:Ljava/lang/Object;>Ljava/lang/Object;")]
    public class RpcObject : java.lang.Object
    {
        [Signature("Ljava/lang/Class<TRpcInterface;>;")]
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private java.lang.Class rpcInterface;

        [Signature("TRpcInterface;")]
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private object rpcInstance;

        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private string namePrefix;

        [Signature("Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private java.lang.Class requiredAuthType;

        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private string name;

        /// <summary>
        /// getRpcMethods returns this list itself, so changes made by the caller alter this
        /// object's methods.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        [Signature("Ljava/util/List<Lde/cyteren/com/rpc/server/RpcMethod;>;")]
        private java.util.List rpcMethods;

        /// <summary>
        /// A caller id separate from ObjectBoundRpcMethod's. It is created lazily and used when
        /// listing the interface's methods.
        /// </summary>
        private static CallerID callerId;

        [Signature("<RpcInterface:Ljava/lang/Object;>(Ljava/lang/Class<TRpcInterface;>;TRpcInterface;Ljava/lang/String;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)Lde/cyteren/com/rpc/server/RpcObject<TRpcInterface;>;")]
        [LineNumberTable(new byte[]
        {
            12, 138, 102
        })]
        public static RpcObject createRpcObjectWithInterfaceMethods(java.lang.Class rpcInterface, object rpcInstance,
            string rpcNamePrefix, java.lang.Class requiredAuthType)
        {
            // The object must be fully constructed before computeRpcMethods runs, because each
            // ObjectBoundRpcMethod reads its prefix, interface and auth type.
            RpcObject rpcObject = RpcObject.createRpcObjectWithoutMethods(rpcInterface, rpcInstance, rpcNamePrefix,
                requiredAuthType);
            rpcObject.computeRpcMethods();
            return rpcObject;
        }

        [Signature("(Ljava/lang/Class<TRpcInterface;>;TRpcInterface;Ljava/lang/String;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)V")]
        [LineNumberTable(new byte[]
        {
            42, 104, 114, 114, 118, 103, 103, 103, 109, 100,
            138, 173, 124
        })]
        private RpcObject(java.lang.Class rpcInterface, object rpcInstance, string rpcNamePrefix, java.lang.Class requiredAuthType)
        {
            // A null interface or instance, or a class that is not an interface, fails here before
            // any field is set.
            Validate.notNull((object) rpcInterface,
                "The interface that defines the methods to register is required.", new object[0]);
            Validate.notNull(rpcInstance, "The implementation of the rpc methods is required.", new object[0]);
            Validate.isTrue(rpcInterface.isInterface(), "The rpc interface given is not an interface.",
                new object[0]);
            this.rpcInstance = rpcInstance;
            this.rpcInterface = rpcInterface;
            // The prefix is not validated and is stored as given. The object name is then derived
            // from it together with the interface.
            this.namePrefix = rpcNamePrefix;
            this.name = RpcObjectRegistry.computeRpcObjectName(rpcNamePrefix, rpcInterface);
            // An explicit auth type takes precedence. Otherwise it is derived from the instance or
            // the interface, and that derived value may itself be null.
            if (requiredAuthType != null)
            {
                this.requiredAuthType = requiredAuthType;
            }
            else
            {
                this.requiredAuthType =
                    ReflectionUtils.determineAuthTokenTypeOfRpcInstanceOrInterface(rpcInstance, rpcInterface);
            }

            // Capacity is preset to the interface's method count, but the list starts empty until
            // methods are added.
            java.util.ArrayList arrayList = new java.util.ArrayList(rpcInterface.getMethods(RpcObject.GetCallerId()).Length);
            this.rpcMethods = (java.util.List) arrayList;
        }

        [LineNumberTable(new byte[]
        {
            60, 107, 126, 41, 166
        })]
        private void computeRpcMethods()
        {
            // Clearing first means repeated calls rebuild the list instead of duplicating it.
            // Every public interface method, including inherited ones, is added with no name
            // suffix.
            this.rpcMethods.clear();
            foreach (java.lang.reflect.Method method in this.rpcInterface.getMethods(RpcObject.GetCallerId()))
            {
                this.createAndAddRpcMethod(method, (string) null);
            }
        }

        [LineNumberTable(new byte[]
        {
            77, 127, 4, 53, 133, 105, 109
        })]
        public virtual RpcMethod createAndAddRpcMethod(java.lang.reflect.Method method, string rpcMethodNameSuffix)
        {
            // Accepts methods declared by the interface or by one of its supertypes. For example,
            // a method of a superinterface Base passes when the RPC interface extends Base, while
            // a method of an unrelated type throws IllegalArgumentException.
            Validate.isTrue(
                method.getDeclaringClass().isAssignableFrom(this.rpcInterface),
                new java.lang.StringBuilder().append(
                        "Cannot add methods that don't belong to this RPC object's RPC interface ")
                    .append(this.rpcInterface.getName()).toString(), new object[0]);
            // Duplicates are not checked, so the same Java method can be added more than once, for
            // example with different suffixes. Each addition gets its own name.
            RpcMethod rpcMethod = (RpcMethod) new ObjectBoundRpcMethod(this, method, rpcMethodNameSuffix);
            this.rpcMethods.add((object) rpcMethod);
            return rpcMethod;
        }

        [Signature("()Ljava/util/List<Lde/cyteren/com/rpc/server/AutomaticFileTransfer;>;")]
        [LineNumberTable(new byte[]
        {
            160, 74, 102, 127, 1, 103, 104, 141, 98
        })]
        public virtual java.util.List getAutomaticFileTransfers()
        {
            // A new list on every call. For example, with three methods of which only one has an
            // AutomaticFileTransfer as its translator, the result holds one element.
            java.util.LinkedList linkedList = new java.util.LinkedList();
            java.util.Iterator iterator = this.rpcMethods.iterator();
            while (iterator.hasNext())
            {
                FileTranslator fileTranslator = ((RpcMethod) iterator.next()).getFileTranslator();
                if (fileTranslator is AutomaticFileTransfer)
                {
                    ((java.util.List) linkedList).add((object) (AutomaticFileTransfer) fileTranslator);
                }
            }

            return (java.util.List) linkedList;
        }

        [Signature("<RpcInterface:Ljava/lang/Object;>(Ljava/lang/Class<TRpcInterface;>;TRpcInterface;Ljava/lang/String;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)Lde/cyteren/com/rpc/server/RpcObject<TRpcInterface;>;")]
        [LineNumberTable(88)]
        public static RpcObject createRpcObjectWithoutMethods(java.lang.Class rpcInterface, object rpcInstance,
            string rpcNamePrefix, java.lang.Class requiredAuthType)
        {
            return new RpcObject(rpcInterface, rpcInstance, rpcNamePrefix, requiredAuthType);
        }

        [Signature("()Ljava/lang/Class<TRpcInterface;>;")]
        public virtual java.lang.Class getRpcInterface()
        {
            return this.rpcInterface;
        }

        [Signature("()TRpcInterface;")]
        public virtual object getRpcInstance()
        {
            return this.rpcInstance;
        }

        public virtual string getNamePrefix()
        {
            return this.namePrefix;
        }

        [LineNumberTable(151)]
        public override string toString()
        {
            return new java.lang.StringBuilder().append("RpcObject [rpcInterface=").append((object) this.rpcInterface)
                .append(", namePrefix=").append(this.namePrefix).append(", requiredAuthType=")
                .append((object) this.requiredAuthType).append(", name=").append(this.name).append("]").toString();
        }

        [Signature("()Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
        public virtual java.lang.Class getRequiredAuthType()
        {
            return this.requiredAuthType;
        }

        public virtual string getName()
        {
            return this.name;
        }

        [Signature("()Ljava/util/List<Lde/cyteren/com/rpc/server/RpcMethod;>;")]
        public virtual java.util.List getRpcMethods()
        {
            return this.rpcMethods;
        }

        [Signature("()Ljava/util/List<Lde/cyteren/com/rpc/services/RpcService;>;")]
        [LineNumberTable(new byte[]
        {
            123, 102, 103, 123, 109, 98
        })]
        internal virtual java.util.List getRpcServices()
        {
            // Flattens the services of every automatic file transfer into one list, in the order
            // of the methods.
            java.util.LinkedList linkedList = new java.util.LinkedList();
            java.util.List automaticFileTransfers = this.getAutomaticFileTransfers();
            java.util.Iterator iterator = automaticFileTransfers.iterator();
            while (iterator.hasNext())
            {
                AutomaticFileTransfer automaticFileTransfer = (AutomaticFileTransfer) iterator.next();
                ((j.util.List) linkedList).addAll((java.util.Collection) automaticFileTransfer.getRpcServices());
            }

            return (java.util.List) linkedList;
        }

        internal static CallerID GetCallerId()
        {
            // Created on first use and reused by every later call.
            if (RpcObject.callerId == null)
            {
                RpcObject.callerId = new RpcObjectCallerId();
            }

            return RpcObject.callerId;
        }

        /// <summary>
        /// Marker subclass, instantiated only by GetCallerId, that serves as the caller identity
        /// when reading the interface's methods.
        /// </summary>
        private sealed class RpcObjectCallerId : CallerID
        {
            internal RpcObjectCallerId()
            {
            }
        }
    }
}
