/*
 * Holds the state of one RPC call: the method name, the reflected method and interface it targets,
 * the argument array, and a return value filled in later through setReturnValue. The constructor
 * is protected internal, so only subclasses or code in the same assembly can create instances.
 */
namespace de.cyteren.com.rpc.common
{
    using java.lang;
    using java.lang.reflect;
    using org.apache.commons.lang3;
    
    public class RpcRequest : Object
    {
        private string rpcMethodName;

        private java.lang.reflect.Method rpcMethod;

        private java.lang.Class rpcInterface;

        private object[] parameters;

        private object returnValue;

        public virtual string getRpcMethodName()
        {
            return this.rpcMethodName;
        }

        public virtual object[] getParameters()
        {
            return this.parameters;
        }

        public virtual object getReturnValue()
        {
            return this.returnValue;
        }

        public virtual java.lang.reflect.Method getRpcMethod()
        {
            return this.rpcMethod;
        }

        public virtual java.lang.Class getRpcInterface()
        {
            return this.rpcInterface;
        }

        public virtual void setReturnValue(object returnValue)
        {
            this.returnValue = returnValue;
        }

        /// <summary>
        /// Only the name is validated: Validate.notEmpty rejects a null name with
        /// NullPointerException and an empty one with IllegalArgumentException before any field is
        /// set. The interface, method and parameters may be null, and the array is stored by
        /// reference.
        /// </summary>
        protected internal RpcRequest(string rpcMethodName, java.lang.Class rpcInterface, java.lang.reflect.Method rpcMethod, object[] @params)
        {
            java.lang.CharSequence charSequence = java.lang.CharSequence.Cast(rpcMethodName);
            org.apache.commons.lang3.Validate.notEmpty(charSequence, "rpcMethodName=empty", new object[0]);
            this.rpcMethodName = rpcMethodName;
            this.parameters = @params;
            this.rpcInterface = rpcInterface;
            this.rpcMethod = rpcMethod;
        }
    }
}
