using System.Runtime.CompilerServices;

namespace de.cyteren.com.rpc.common.valuetranslation
{
	// This class is a .NET compatible description of the Java FileTranslator interface
	using RpcFile = global::de.cyteren.com.rpc.services.filetransfer.RpcFile;
	
	public interface FileTranslator
	{
		/// <summary>
		/// The two methods map files to string ids and back, and each should invert the other.
		/// </summary>
		string translateFileToFileId(RpcFile rf);
		
		RpcFile translateFileIdToFile(string str);
	}
}
