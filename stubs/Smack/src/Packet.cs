// Stand-in for Smack 4 (org.jivesoftware.smack.packet): Stanza, IQ, StanzaError and XmlEnvironment.
using System.Security;
using System.Text;
using System.Threading;
using org.jxmpp.jid;

namespace org.jivesoftware.smack.packet
{
	public abstract class Stanza : java.lang.Object
	{
		private static long idCounter;
		private static readonly string idPrefix = System.Guid.NewGuid().ToString("N").Substring(0, 5);

		private string stanzaId = idPrefix + "-" + Interlocked.Increment(ref idCounter);
		private Jid to, from;
		private StanzaError error;

		public string getStanzaId() => stanzaId;
		public void setStanzaId(string id) => stanzaId = id;
		public Jid getTo() => to;
		public void setTo(Jid to) => this.to = to;
		public Jid getFrom() => from;
		public void setFrom(Jid from) => this.from = from;
		public StanzaError getError() => error;
		public void setError(StanzaError error) => this.error = error;

		public abstract java.lang.CharSequence toXML();

		public override string toString() => java.lang.Object.instancehelper_toString(toXML().ToObject());

		internal string CommonAttributes()
		{
			var sb = new StringBuilder();
			if (to != null) sb.Append(" to='").Append(SecurityElement.Escape(to.toString())).Append('\'');
			if (from != null) sb.Append(" from='").Append(SecurityElement.Escape(from.toString())).Append('\'');
			if (stanzaId != null) sb.Append(" id='").Append(SecurityElement.Escape(stanzaId)).Append('\'');
			return sb.ToString();
		}
	}

	public abstract class IQ : Stanza
	{
		public enum Type { get, set, result, error }

		private readonly string childElementName;
		private readonly string childElementNamespace;
		private Type type = Type.get;

		protected IQ(string childElementName, string childElementNamespace)
		{
			this.childElementName = childElementName;
			this.childElementNamespace = childElementNamespace;
		}

		public Type getType() => type;
		public void setType(Type type) => this.type = type;

		/// <summary>Writes the child element's attributes and content after its opening "&lt;name xmlns='ns'".</summary>
		protected internal abstract IQChildElementXmlStringBuilder getIQChildElementBuilder(IQChildElementXmlStringBuilder xml);

		public override java.lang.CharSequence toXML()
		{
			var sb = new StringBuilder("<iq").Append(CommonAttributes()).Append(" type='").Append(type).Append("'>");
			if (childElementName != null)
			{
				IQChildElementXmlStringBuilder child = getIQChildElementBuilder(new IQChildElementXmlStringBuilder(childElementName, childElementNamespace));
				if (child != null)
					sb.Append(child.Close());
			}
			if (getError() != null)
				sb.Append(getError().toXML());
			return java.lang.CharSequence.Cast(sb.Append("</iq>").ToString());
		}

		/// <summary>
		/// Only rightAngleBracket and append exist here, and append escapes nothing; Smack's
		/// builder also has methods that write attributes and elements.
		/// </summary>
		public sealed class IQChildElementXmlStringBuilder
		{
			private readonly StringBuilder sb = new StringBuilder();
			private readonly string element;
			private bool startTagClosed;

			internal IQChildElementXmlStringBuilder(string element, string @namespace)
			{
				this.element = element;
				sb.Append('<').Append(element);
				if (@namespace != null)
					sb.Append(" xmlns='").Append(SecurityElement.Escape(@namespace)).Append('\'');
			}

			public IQChildElementXmlStringBuilder rightAngleBracket()
			{
				sb.Append('>');
				startTagClosed = true;
				return this;
			}

			public IQChildElementXmlStringBuilder append(java.lang.CharSequence text)
			{
				sb.Append(java.lang.Object.instancehelper_toString(text.ToObject()));
				return this;
			}

			internal string Close() => startTagClosed ? sb + "</" + element + ">" : sb + "/>";
		}
	}

	/// <summary>An IQ whose child element no provider parsed: a plain result or error.</summary>
	internal sealed class EmptyResultIQ : IQ
	{
		internal EmptyResultIQ() : base(null, null)
		{
		}

		protected internal override IQChildElementXmlStringBuilder getIQChildElementBuilder(IQChildElementXmlStringBuilder xml) => null;
	}

	public class StanzaError : java.lang.Object
	{
		private readonly string type;
		private readonly string condition;
		private readonly string text;

		public StanzaError(string type, string condition, string text)
		{
			this.type = type;
			this.condition = condition;
			this.text = text;
		}

		public override string toString() => "StanzaError: " + condition + " - " + type + (text == null ? "" : " [" + text + "]");

		internal string toXML() =>
			$"<error type='{type}'><{condition} xmlns='urn:ietf:params:xml:ns:xmpp-stanzas'/>" +
			(text == null ? "" : $"<text xmlns='urn:ietf:params:xml:ns:xmpp-stanzas'>{SecurityElement.Escape(text)}</text>") + "</error>";
	}

	/// <summary>The namespace and language in scope where a provider parses an element.</summary>
	public class XmlEnvironment : java.lang.Object
	{
		/// <summary>
		/// Carries no namespace or language here, unlike Smack's XmlEnvironment, which gives the
		/// effective namespace and language.
		/// </summary>
		internal XmlEnvironment()
		{
		}
	}
}
