// Stand-in for MiniDNS (org.minidns.record): Data, the payload of a DNS resource record.
namespace org.minidns.record
{
	public abstract class Data : java.lang.Object
	{
		internal Data()
		{
		}

		/// <summary>Writes the record data in DNS wire format.</summary>
		protected internal abstract void serialize(java.io.DataOutputStream dos);
	}
}
