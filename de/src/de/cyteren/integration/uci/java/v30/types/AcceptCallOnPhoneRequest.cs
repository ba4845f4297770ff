/*
 * Mutable value object that holds a UCI call id, a phone and a context string, with RPC
 * annotations marking the object and its carried fields. It can be serialized both as a Java
 * Serializable and through .NET ISerializable. The getters and setters read and write the three
 * fields directly with no checks, so any of them may be null.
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
    public class AcceptCallOnPhoneRequest : global::java.lang.Object, global::java.io.Serializable.__Interface, ISerializable
    {
        private const long serialVersionUID = -7740128657367458236;
        [RpcValue]
        protected internal String uciCallId;
        [RpcValue]
        protected internal String phone;
        [RpcValue]
        protected internal String context;

        // Leaves all three fields null until the setters fill them.
        [LineNumberTable(new byte[3] { 159, 185, 136 })]
        public AcceptCallOnPhoneRequest()
        {
        }

        // Stores the arguments unchanged, nulls included. The order of the assignments has no
        // effect.
        [LineNumberTable(new byte[6] { 159, 189, 104, 103, 103, 103 })]
        public AcceptCallOnPhoneRequest(
          String uciCallId,
          String phone,
          String context)
        {
            this.context = context;
            this.uciCallId = uciCallId;
            this.phone = phone;
        }

        public virtual String getPhone() => phone;

        public virtual void setPhone(String phone) => this.phone = phone;

        public virtual String getUciCallId() => uciCallId;

        public virtual void setUciCallId(String uciCallId) => this.uciCallId = uciCallId;

        public virtual String getContext() => context;

        public virtual void setContext(String context) => this.context = context;

        // Lets the object be passed where the Java Serializable interface type is expected by
        // wrapping it in an instance of that type.
        [HideFromJava]
        public static implicit operator global::java.io.Serializable(
          AcceptCallOnPhoneRequest value)
        {
            return new global::java.io.Serializable()
            {
                __n419d09ce27d40ccf8a2fb2a7 = value
            };
        }

        [SecurityCritical]
        [HideFromJava]
        protected virtual void GetObjectData(
          SerializationInfo info,
          StreamingContext context)
        {
            // Hands the writing of the object's field state into the .NET serialization info to
            // the IKVM runtime serializer.
            ikvm.@internal.Serialization.writeObject((object)this, info);
        }

        void ISerializable.GetObjectData(SerializationInfo param1, StreamingContext param2) => this.GetObjectData(param1, param2);

        [HideFromJava]
        protected AcceptCallOnPhoneRequest(SerializationInfo param1, StreamingContext param2)
        {
            // Restores the field state that GetObjectData wrote, through the IKVM runtime
            // serializer.
            ikvm.@internal.Serialization.readObject((object)this, param1);
        }
    }
}
