/*
 * Base exception type for the UCI layer. It adds no state of its own and only forwards the
 * message, the cause and the .NET serialization data to the Java exception base.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java;

using System;
using System.Runtime.Serialization;

namespace de.cyteren.integration.uci.java.v30.exceptions
{
    [Serializable]
    public class UciException : global::java.lang.Exception
    {
        private const long serialVersionUID = 1L;

        [LineNumberTable(new byte[3] { 159, 164, 104 })]
        public UciException()
        {
        }

        [LineNumberTable(new byte[3] { 159, 174, 105 })]
        public UciException(string message)
          : base(message)
        {
        }

        [LineNumberTable(new byte[3] { 159, 186, 106 })]
        public UciException(string message, Exception cause)
          : base(message, cause)
        {
        }

        /// <summary>
        /// Deserialization constructor for .NET serialization, hidden from the Java view. It hands
        /// the serialized data straight to the base constructor.
        /// </summary>
        [HideFromJava]
        protected UciException(SerializationInfo param1, StreamingContext param2)
          : base(param1, param2)
        {
        }
    }
}
