/*
 * A UciException subtype that lets callers tell this failure apart by its type while still
 * catching every UCI error through the shared base. It adds no state and only forwards its
 * arguments.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java;

using System;
using System.Runtime.Serialization;

namespace de.cyteren.integration.uci.java.v30.exceptions
{
    [Serializable]
    public class UciIllegalAccessException : UciException
    {
        private const long serialVersionUID = 1L;

        [LineNumberTable(new byte[3] { 159, 164, 104 })]
        public UciIllegalAccessException()
        {
        }

        [LineNumberTable(new byte[3] { 159, 174, 105 })]
        public UciIllegalAccessException(string message)
          : base(message)
        {
        }

        [LineNumberTable(new byte[3] { 159, 186, 106 })]
        public UciIllegalAccessException(string message, Exception cause)
          : base(message, cause)
        {
        }

        /// <summary>
        /// Deserialization constructor for .NET, hidden from Java. It forwards the data to
        /// UciException, so the chain of base constructors rebuilds the exception.
        /// </summary>
        [HideFromJava]
        protected UciIllegalAccessException(SerializationInfo param1, StreamingContext param2)
          : base(param1, param2)
        {
        }
    }
}
