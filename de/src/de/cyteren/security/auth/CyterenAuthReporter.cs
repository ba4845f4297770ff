/*
 * Sends one UDP datagram for each authentication event to a fixed server and port. The datagram
 * gives the client, the configured scope and whether access was granted. sendAuthReport builds the
 * text with createReport, opens a new socket for that single send and closes it afterwards. Send
 * failures are printed and not thrown.
 */
using System;
using System.Runtime.CompilerServices;
using java.net;

namespace de.cyteren.security.auth
{
	public class CyterenAuthReporter : Object
	{
		private string scope;

		private int port;

		private InetAddress server;

		private string createReport(string clientIP, string clientUserName, bool accessGranted)
		{
			// Example: client "host1", user "user1", scope "web" and granted true give
			// "host1;user1;web;true". A null or empty user name leaves that field empty, as in
			// "host1;;web;false".
			int num = (accessGranted ? 1 : 0);
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			stringBuilder.append(clientIP);
			stringBuilder.append(";");
			if (clientUserName != null && !java.lang.String.instancehelper_isEmpty(clientUserName))
			{
				stringBuilder.append(clientUserName);
			}
			stringBuilder.append(";");
			stringBuilder.append(this.scope);
			stringBuilder.append(";");
			stringBuilder.append(num != 0);
			return stringBuilder.toString();
		}

		public CyterenAuthReporter(string scope, int port, InetAddress server)
		{
			this.scope = scope;
			this.port = port;
			this.server = server;
		}

		/// <summary>
		/// Synchronized, so concurrent callers on one instance send one at a time.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void sendAuthReport(string clientIP, string clientUserName, bool accessGranted)
		{
			string report = this.createReport(clientIP, clientUserName, accessGranted);
			DatagramSocket datagramSocket = null;
			try
			{
				// No charset is passed, so the platform default encoding is used.
				byte[] value = java.lang.String.instancehelper_getBytes(report);
				datagramSocket = new DatagramSocket();
				DatagramPacket packet = new DatagramPacket(value, value.Length, this.server, this.port);
				datagramSocket.send(packet);
			}
			catch (SocketException e)
			{
				e.printStackTrace();
			}
			catch (java.io.IOException e)
			{
				e.printStackTrace();
			}
			finally
			{
				// The socket is null if its constructor failed, so only a socket that was opened
				// gets closed.
				if (datagramSocket != null)
				{
					datagramSocket.close();
				}
			}
		}
	}
}
