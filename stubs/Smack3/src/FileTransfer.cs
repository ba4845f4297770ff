// Stand-in for Smack 3 file transfer (org.jivesoftware.smackx.filetransfer): stream initiation (XEP-0096) over
// in-band bytestreams (XEP-0047).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using org.jivesoftware.smack;
using org.jivesoftware.smack.packet;

namespace org.jivesoftware.smackx.filetransfer
{
	/// <summary>
	/// Imitates Smack file transfer by stream initiation over in-band bytestreams.
	/// FileTransferManager adds an iq handler that wraps each si offer in a FileTransferRequest for
	/// its listeners. Accepting an offer gives an IncomingFileTransfer, whose background thread
	/// sends the si result and collects the IBB packets carrying the stream's id. It acknowledges
	/// the iq ones and writes the decoded data to the file until a close arrives.
	/// OutgoingFileTransfer's thread sends the si offer and opens the stream. It then sends base64
	/// blocks of up to 4096 bytes, each as an iq that waits for its result, and finally closes the
	/// stream. Once a transfer is cancelled, its status does not change again.
	/// </summary>
	public interface FileTransferListener
	{
		void fileTransferRequest(FileTransferRequest request);
	}

	public static class FileTransferNegotiator
	{
		internal static readonly XNamespace Si = "http://jabber.org/protocol/si";
		internal static readonly XNamespace FileProfile = "http://jabber.org/protocol/si/profile/file-transfer";
		internal static readonly XNamespace Ibb = "http://jabber.org/protocol/ibb";
		internal static readonly XNamespace FeatureNeg = "http://jabber.org/protocol/feature-neg";
		internal static readonly XNamespace Data = "jabber:x:data";

		/// <summary>Offer and accept only in-band bytestreams; the only stream method here in any case.</summary>
		public static bool IBB_ONLY;

		/// <summary>Announces (or withdraws) file transfer in the connection's service discovery.</summary>
		public static void setServiceEnabled(Connection connection, bool isEnabled)
		{
			lock (connection.Features)
			{
				foreach (string feature in new[] { Si.NamespaceName, FileProfile.NamespaceName, Ibb.NamespaceName })
				{
					if (isEnabled)
						connection.Features.Add(feature);
					else
						connection.Features.Remove(feature);
				}
			}
		}
	}

	/// <summary>Sends files and hands incoming file offers to its listeners.</summary>
	public class FileTransferManager : java.lang.Object
	{
		internal readonly Connection Connection;
		private readonly List<FileTransferListener> listeners = new List<FileTransferListener>();

		public FileTransferManager(Connection connection)
		{
			Connection = connection;
			lock (connection.IqRequestHandlers)
				connection.IqRequestHandlers.Add(OnOffer);
		}

		public void addFileTransferListener(FileTransferListener listener)
		{
			lock (listeners)
				listeners.Add(listener);
		}

		public void removeFileTransferListener(FileTransferListener listener)
		{
			lock (listeners)
			{
				listeners.Remove(listener);
				if (listeners.Count == 0)
					lock (Connection.IqRequestHandlers)
						Connection.IqRequestHandlers.Remove(OnOffer);
			}
		}

		/// <summary>A transfer to a full address (user@domain/resource).</summary>
		public OutgoingFileTransfer createOutgoingFileTransfer(string userID)
		{
			if (userID == null || userID.IndexOf('/') < 0)
				throw new java.lang.IllegalArgumentException("The provided user id was not fully qualified");
			return new OutgoingFileTransfer(Connection, userID);
		}

		private bool OnOffer(UnparsedIQ iq)
		{
			XElement si = iq.Child;
			if (iq.getType() != IQ.Type.SET || si?.Name != FileTransferNegotiator.Si + "si")
				return false;
			FileTransferListener[] current;
			lock (listeners)
				current = listeners.ToArray();
			if (current.Length == 0)
				return false;
			var request = new FileTransferRequest(this, iq);
			foreach (var listener in current)
				listener.fileTransferRequest(request);
			return true;
		}
	}

	public class FileTransferRequest : java.lang.Object
	{
		private readonly FileTransferManager manager;
		private readonly UnparsedIQ offer;
		private readonly XElement file;

		internal FileTransferRequest(FileTransferManager manager, UnparsedIQ offer)
		{
			this.manager = manager;
			this.offer = offer;
			file = offer.Child.Element(FileTransferNegotiator.FileProfile + "file");
		}

		public string getFileName() => (string)file?.Attribute("name");
		public long getFileSize() => long.TryParse((string)file?.Attribute("size"), out long size) ? size : 0;
		public string getStreamID() => (string)offer.Child.Attribute("id");
		public string getRequestor() => offer.getFrom();
		internal UnparsedIQ Offer => offer;
		internal Connection Connection => manager.Connection;

		public IncomingFileTransfer accept() => new IncomingFileTransfer(this);

		/// <summary>Declines the offer (a forbidden error, which the sender reads as refused).</summary>
		public void reject()
		{
			var reply = Connection.NewIQ(IQ.Type.ERROR, offer.getFrom(), null);
			reply.setPacketID(offer.getPacketID());
			reply.setError(new XMPPError("forbidden", "Offer Declined"));
			manager.Connection.TrySend(reply);
		}
	}

	public abstract class FileTransfer : java.lang.Object
	{
		public sealed class Status : java.lang.Enum
		{
			public static readonly Status error = new Status("error", 0);
			public static readonly Status initial = new Status("initial", 1);
			public static readonly Status negotiating_transfer = new Status("negotiating_transfer", 2);
			public static readonly Status refused = new Status("refused", 3);
			public static readonly Status negotiating_stream = new Status("negotiating_stream", 4);
			public static readonly Status negotiated = new Status("negotiated", 5);
			public static readonly Status in_progress = new Status("in_progress", 6);
			public static readonly Status complete = new Status("complete", 7);
			public static readonly Status cancelled = new Status("cancelled", 8);

			private Status(string name, int ordinal) : base(name, ordinal)
			{
			}
		}

		internal const int BlockSize = 4096;
		internal const long ResponseTimeout = 60000;

		internal readonly Connection Connection;
		internal readonly string Peer;
		internal string StreamId;
		private volatile Status status = Status.initial;
		private java.lang.Exception exception;
		protected long fileSize;
		protected long amountWritten;

		internal FileTransfer(Connection connection, string peer, string streamId)
		{
			Connection = connection;
			Peer = peer;
			StreamId = streamId;
		}

		public Status getStatus() => status;
		public java.lang.Exception getException() => exception;
		public long getFileSize() => fileSize;
		public bool isDone() => status == Status.cancelled || status == Status.error || status == Status.complete || status == Status.refused;
		public double getProgress() => fileSize <= 0 ? 0 : (double)Interlocked.Read(ref amountWritten) / fileSize;

		/// <summary>Stops the transfer and closes its bytestream.</summary>
		public void cancel()
		{
			if (isDone())
				return;
			status = Status.cancelled;
			if (StreamId != null)
				Connection.TrySend(Connection.NewIQ(IQ.Type.SET, Peer, new XElement(FileTransferNegotiator.Ibb + "close", new XAttribute("sid", StreamId))));
		}

		/// <summary>Moves to the next status unless the transfer has been cancelled.</summary>
		internal bool SetStatus(Status next)
		{
			if (status == Status.cancelled)
				return false;
			status = next;
			return true;
		}

		internal void Fail(Exception e, Status failure)
		{
			if (status == Status.cancelled)
				return;
			exception = e as java.lang.Exception ?? new java.io.IOException(e.Message, e);
			status = failure;
		}

		/// <summary>An IBB packet (iq or message) of this transfer's stream.</summary>
		internal bool IsIbb(Packet packet)
		{
			XElement child = packet switch
			{
				UnparsedIQ iq => iq.Child,
				Message m => (m.getExtension(null, FileTransferNegotiator.Ibb.NamespaceName) as DefaultPacketExtension)?.Element,
				_ => null,
			};
			return child?.Name.Namespace == FileTransferNegotiator.Ibb && (string)child.Attribute("sid") == StreamId;
		}
	}

	public class OutgoingFileTransfer : FileTransfer
	{
		internal OutgoingFileTransfer(Connection connection, string userID) : base(connection, userID, null)
		{
		}

		/// <summary>Offers the file to the peer and, once accepted, sends it; runs in the background.</summary>
		public void sendFile(java.io.File file, string description)
		{
			if (file == null || !file.isFile())
				throw new java.lang.IllegalArgumentException("Could not read file");
			fileSize = file.length();
			string path = file.getPath();
			new Thread(() => Send(path, file.getName(), description)) { IsBackground = true, Name = "File transfer " + Peer }.Start();
		}

		private void Send(string path, string name, string description)
		{
			StreamId = "jsi_" + Guid.NewGuid().ToString("N");
			try
			{
				if (!SetStatus(Status.negotiating_transfer))
					return;
				var fileElement = new XElement(FileTransferNegotiator.FileProfile + "file", new XAttribute("name", name), new XAttribute("size", fileSize));
				if (description != null)
					fileElement.Add(new XElement(FileTransferNegotiator.FileProfile + "desc", description));
				// The offer names in-band bytestreams as its only stream method, and IBB_ONLY is
				// never read, unlike Smack, which also offers SOCKS5 bytestreams unless IBB_ONLY
				// is set.
				var si = new XElement(FileTransferNegotiator.Si + "si", new XAttribute("id", StreamId), new XAttribute("mime-type", "application/octet-stream"),
					new XAttribute("profile", FileTransferNegotiator.FileProfile.NamespaceName), fileElement,
					new XElement(FileTransferNegotiator.FeatureNeg + "feature",
						new XElement(FileTransferNegotiator.Data + "x", new XAttribute("type", "form"),
							new XElement(FileTransferNegotiator.Data + "field", new XAttribute("var", "stream-method"), new XAttribute("type", "list-single"),
								new XElement(FileTransferNegotiator.Data + "option", new XElement(FileTransferNegotiator.Data + "value", FileTransferNegotiator.Ibb.NamespaceName))))));
				try
				{
					Connection.Request(Connection.NewIQ(IQ.Type.SET, Peer, si), ResponseTimeout);
				}
				catch (XMPPException e) when (e.getXMPPError()?.getCode() == 403)
				{
					SetStatus(Status.refused);
					return;
				}
				if (!SetStatus(Status.negotiating_stream))
					return;
				Connection.Request(Connection.NewIQ(IQ.Type.SET, Peer, new XElement(FileTransferNegotiator.Ibb + "open",
					new XAttribute("block-size", BlockSize), new XAttribute("sid", StreamId), new XAttribute("stanza", "iq"))));
				if (!SetStatus(Status.negotiated) || !SetStatus(Status.in_progress))
					return;
				using (var stream = File.OpenRead(path))
				{
					var buffer = new byte[BlockSize];
					int read, seq = 0;
					while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
					{
						if (getStatus() == Status.cancelled)
							return;
						Connection.Request(Connection.NewIQ(IQ.Type.SET, Peer, new XElement(FileTransferNegotiator.Ibb + "data",
							new XAttribute("seq", seq), new XAttribute("sid", StreamId), Convert.ToBase64String(buffer, 0, read))));
						seq = (seq + 1) & 0xFFFF;
						Interlocked.Add(ref amountWritten, read);
					}
				}
				Connection.Request(Connection.NewIQ(IQ.Type.SET, Peer, new XElement(FileTransferNegotiator.Ibb + "close", new XAttribute("sid", StreamId))));
				SetStatus(Status.complete);
			}
			catch (Exception e)
			{
				Fail(e, Status.error);
			}
		}
	}

	public class IncomingFileTransfer : FileTransfer
	{
		private readonly FileTransferRequest request;

		internal IncomingFileTransfer(FileTransferRequest request) : base(request.Connection, request.getRequestor(), request.getStreamID())
		{
			this.request = request;
			fileSize = request.getFileSize();
		}

		/// <summary>Accepts the offer and writes the file as it arrives; runs in the background.</summary>
		public void recieveFile(java.io.File file)
		{
			string path = file.getPath();
			new Thread(() => Receive(path)) { IsBackground = true, Name = "File transfer " + Peer }.Start();
		}

		private void Receive(string path)
		{
			PacketCollector collector = Connection.CreateCollector(IsIbb);
			try
			{
				if (!SetStatus(Status.negotiating_stream))
					return;
				var accept = Connection.NewIQ(IQ.Type.RESULT, Peer, new XElement(FileTransferNegotiator.Si + "si",
					new XElement(FileTransferNegotiator.FeatureNeg + "feature",
						new XElement(FileTransferNegotiator.Data + "x", new XAttribute("type", "submit"),
							new XElement(FileTransferNegotiator.Data + "field", new XAttribute("var", "stream-method"),
								new XElement(FileTransferNegotiator.Data + "value", FileTransferNegotiator.Ibb.NamespaceName))))));
				accept.setPacketID(request.Offer.getPacketID());
				Connection.sendPacket(accept);
				using var output = File.Create(path);
				while (true)
				{
					Packet packet = collector.NextResult(ResponseTimeout);
					if (packet == null)
						throw new XMPPException("No data received within the response timeout.");
					if (getStatus() == Status.cancelled)
						return;
					XElement element = packet is UnparsedIQ iq ? iq.Child : ((DefaultPacketExtension)packet.getExtension(null, FileTransferNegotiator.Ibb.NamespaceName)).Element;
					if (packet is IQ)
					{
						var ack = Connection.NewIQ(IQ.Type.RESULT, Peer, null);
						ack.setPacketID(packet.getPacketID());
						Connection.TrySend(ack);
					}
					switch (element.Name.LocalName)
					{
						case "open":
							SetStatus(Status.negotiated);
							SetStatus(Status.in_progress);
							break;
						case "data":
							byte[] data = Convert.FromBase64String(element.Value);
							output.Write(data, 0, data.Length);
							Interlocked.Add(ref amountWritten, data.Length);
							break;
						case "close":
							SetStatus(Status.complete);
							return;
					}
				}
			}
			catch (Exception e)
			{
				Fail(e, Status.error);
			}
			finally
			{
				collector.Cancel();
			}
		}
	}
}
