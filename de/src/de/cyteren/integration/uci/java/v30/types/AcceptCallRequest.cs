/*
 * Mutable value object that carries a UCI call id and a context string, with RPC annotations
 * marking the object and both fields. It can be serialized as a Java Serializable or through .NET
 * ISerializable. Its accessors read and write the fields directly without validation.
 */
using IKVM.Attributes;
using java;

using System;
using System.Runtime.Serialization;
using System.Security;
using de.cyteren.com.rpc.annotation;

namespace de.cyteren.integration.uci.java.v30.types
{
    [RpcValueObject]
    [Implements(new string[] {"java.io.Serializable"})]
    [Serializable]
    public class AcceptCallRequest : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
    {
        private const long serialVersionUID = -7740128657367458236;
        [RpcValue]
        protected internal String uciCallId;
        [RpcValue]
        protected internal String context;

        // Leaves both fields null until the setters fill them.
        [LineNumberTable(new byte[3] { 159, 181, 136 })]
        public AcceptCallRequest()
        {
        }

        // Stores both arguments as given, nulls included.
        [LineNumberTable(new byte[5] { 159, 185, 104, 103, 103 })]
        public AcceptCallRequest(String uciCallId, String context)
        {
            this.uciCallId = uciCallId;
            this.context = context;
        }

        public virtual String getContext() => context;

        public virtual void setContext(String context) => this.context = context;

        public virtual String getUciCallId() => uciCallId;

        public virtual void setUciCallId(String uciCallId) => this.uciCallId = uciCallId;

        // Wraps the object in an instance of the Java Serializable interface type, so it can be
        // passed where that type is expected.
        [HideFromJava]
        public static implicit operator global::java.io.Serializable(AcceptCallRequest value) => new global::java.io.Serializable()
        {
            __n419d09ce27d40ccf8a2fb2a7 = value
        };

        [SecurityCritical]
        [HideFromJava]
        protected virtual void GetObjectData(
          SerializationInfo info,
          StreamingContext context)
        {
            // Hands the writing of the field state into the .NET serialization info to the IKVM
            // runtime serializer.
            ikvm.@internal.Serialization.writeObject((object)this, info);
        }

        void ISerializable.GetObjectData(SerializationInfo param1, StreamingContext param2) => this.GetObjectData(param1, param2);

        [HideFromJava]
        protected AcceptCallRequest(SerializationInfo param1, StreamingContext param2)
        {
            // Rebuilds the fields from the data that GetObjectData wrote, through the IKVM runtime
            // serializer.
            ikvm.@internal.Serialization.readObject((object)this, param1);
        }
    }
}
