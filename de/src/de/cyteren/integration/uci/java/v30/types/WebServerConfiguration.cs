/*
 * Holds web server settings: an HTTP port and an HTTPS port plus three on/off flags. The defaults
 * are plain HTTP on port 80, HTTPS off with port 443 preset, and the HTTP-to-HTTPS redirect off.
 * Setters store values without any range check, and nothing ties the redirect flag to httpsActive.
 * equals, hashCode and toString all cover the same five fields.
 */
using System;
using global::System.Runtime.Serialization;
using global::de.cyteren.com.rpc.annotation;
using global::java.io;

namespace de.cyteren.integration.uci.java.v30.types
{
	[global::System.Serializable]
	[global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
	[global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
	public class WebServerConfiguration : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		
		// Requires the exact runtime type, then compares the five fields with ==. The order of the
		// checks only decides which mismatch ends the comparison first.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 59, 100, 130, 99, 130, 110, 130, 103, 110, 130, 110
			, 130, 110, 130, 110, 130, 110, 130 })]
		public override bool equals(object obj)
		{
			if ((object)this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			if ((object)GetType() != (object)((object)obj).GetType())
			{
				return false;
			}
			de.cyteren.integration.uci.java.v30.types.WebServerConfiguration obj2 = (de.cyteren.integration.uci.java.v30.types.WebServerConfiguration)obj;
			if (httpActive != obj2.httpActive)
			{
				return false;
			}
			if (httpPort != obj2.httpPort)
			{
				return false;
			}
			if (httpsActive != obj2.httpsActive)
			{
				return false;
			}
			if (httpsPort != obj2.httpsPort)
			{
				return false;
			}
			if (redirectHttpToHttpsActive != obj2.redirectHttpToHttpsActive)
			{
				return false;
			}
			return true;
		}

		// Starts at 1 and folds each field with 31, mapping booleans to 1231 for true and 1237 for
		// false, as java.lang.Boolean.hashCode does. For the defaults: 31 + 1231 = 1262, then
		// 39202 with port 80, 1216499 with httpsActive false, 37711912 with port 443, and finally
		// 1169070509 with the redirect flag false.
		public override int hashCode()
		{
			int num = 1;
			num = 31 * num + ((!httpActive) ? 1237 : 1231);
			num = 31 * num + httpPort;
			num = 31 * num + ((!httpsActive) ? 1237 : 1231);
			num = 31 * num + httpsPort;
			return 31 * num + ((!redirectHttpToHttpsActive) ? 1237 : 1231);
		}

		// These defaults exist only for objects made with this constructor; the deserialization
		// constructor does not set them.
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 157, 232, 70, 232, 70, 235, 70, 231, 70, 231, 70 })]
		public WebServerConfiguration()
		{
			this.httpPort = 80;
			this.httpsPort = 443;
			this.httpActive = true;
			this.httpsActive = false;
			this.redirectHttpToHttpsActive = false;
		}

		public virtual int getHttpPort()
		{
			return httpPort;
		}

		public virtual void setHttpPort(int httpPort)
		{
			this.httpPort = httpPort;
		}

		public virtual int getHttpsPort()
		{
			return httpsPort;
		}

		public virtual void setHttpsPort(int httpsPort)
		{
			this.httpsPort = httpsPort;
		}

		public virtual bool isHttpActive()
		{
			return httpActive;
		}

		// The bool passes through an int and back, which stores exactly the value passed in; the
		// other two boolean setters do the same.
		public virtual void setHttpActive(bool httpActive)
		{
			int num = httpActive ? 1 : 0;
			this.httpActive = (num != 0);
		}

		public virtual bool isHttpsActive()
		{
			return httpsActive;
		}

		public virtual void setHttpsActive(bool httpsActive)
		{
			int num = httpsActive ? 1 : 0;
			this.httpsActive = (num != 0);
		}

		public virtual bool isRedirectHttpToHttpsActive()
		{
			return redirectHttpToHttpsActive;
		}

		public virtual void setRedirectHttpToHttpsActive(bool redirectHttpToHttpsActive)
		{
			int num = redirectHttpToHttpsActive ? 1 : 0;
			this.redirectHttpToHttpsActive = (num != 0);
		}

		// For the defaults this yields WebServerConfiguration [httpPort=80, httpsPort=443,
		// httpActive=true, httpsActive=false, redirectHttpToHttpsActive=false], listing ports
		// first.
		[global::IKVM.Attributes.LineNumberTable(90)]
		public override string toString()
		{
			return new global::java.lang.StringBuilder().append("WebServerConfiguration [httpPort=").append(httpPort).append(", httpsPort=").append(httpsPort)
				.append(", httpActive=")
				.append(httpActive)
				.append(", httpsActive=")
				.append(httpsActive)
				.append(", redirectHttpToHttpsActive=")
				.append(redirectHttpToHttpsActive)
				.append("]")
				.toString();
		}

		// Stores the reference inside the java.io.Serializable value so the configuration can be
		// passed where that type is expected.
		[global::IKVM.Attributes.HideFromJava]
		public static implicit operator global::java.io.Serializable(de.cyteren.integration.uci.java.v30.types.WebServerConfiguration value)
		{
			global::java.io.Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = value;
			return result;
		}

		// Fields come only from the readObject routine; nothing here sets the port or flag
		// defaults.
		[global::IKVM.Attributes.HideFromJava]
		protected WebServerConfiguration(SerializationInfo info, StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}

		[global::System.Security.SecurityCritical]
		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			GetObjectData(p0, p1);
		}

		private const long serialVersionUID = 1L;
		
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private int httpPort;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private int httpsPort;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private bool httpActive;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private bool httpsActive;
		[global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
		private bool redirectHttpToHttpsActive;
	}
}
