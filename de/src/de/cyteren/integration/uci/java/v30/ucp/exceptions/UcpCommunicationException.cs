/*
 * A UciException subtype with no state of its own. Each constructor passes its arguments unchanged
 * to the matching base constructor.
 */
using System;
using global::System.Runtime.Serialization;
using global::de.cyteren.integration.uci.java.v30.exceptions;

namespace de.cyteren.integration.uci.java.v30.ucp.exceptions
{
	[global::System.Serializable]
	public class UcpCommunicationException : UciException
	{
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 165, 104 })]
		public UcpCommunicationException()
		{
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 175, 105 })]
		public UcpCommunicationException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Both the message and the cause go to the base constructor, which decides how the cause
		/// is kept.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 187, 106 })]
		public UcpCommunicationException(string message, global::System.Exception cause)
			: base(message, cause)
		{
		}

		/// <summary>
		/// Deserialization constructor; all restored data is handled by the base class.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		protected UcpCommunicationException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		private const long serialVersionUID = 1L;
	}
}
