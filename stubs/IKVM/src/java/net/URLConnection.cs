// Stand-in for the Java class library: java.net.URLConnection's guess of a MIME type from a file name.
using System.Collections.Generic;

namespace java.net
{
	public abstract class URLConnection : java.lang.Object
	{
		/// <summary>
		/// Only the extensions in this fixed table are known; for others, such as tar, this stub
		/// gives null where Java's own table names a type.
		/// </summary>
		private static readonly Dictionary<string, string> types = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
		{
			["txt"] = "text/plain", ["text"] = "text/plain", ["java"] = "text/plain", ["c"] = "text/plain", ["h"] = "text/plain",
			["htm"] = "text/html", ["html"] = "text/html", ["xml"] = "application/xml", ["css"] = "text/css",
			["gif"] = "image/gif", ["jpg"] = "image/jpeg", ["jpeg"] = "image/jpeg", ["jpe"] = "image/jpeg", ["png"] = "image/png",
			["bmp"] = "image/bmp", ["tif"] = "image/tiff", ["tiff"] = "image/tiff", ["ico"] = "image/x-icon",
			["pdf"] = "application/pdf", ["ps"] = "application/postscript", ["zip"] = "application/zip", ["gz"] = "application/x-gzip",
			["doc"] = "application/msword", ["rtf"] = "application/rtf", ["bin"] = "application/octet-stream", ["exe"] = "application/octet-stream",
			["wav"] = "audio/x-wav", ["au"] = "audio/basic", ["snd"] = "audio/basic", ["aif"] = "audio/x-aiff", ["aiff"] = "audio/x-aiff",
			["mp3"] = "audio/mpeg", ["mpg"] = "video/mpeg", ["mpeg"] = "video/mpeg", ["mp4"] = "video/mp4", ["avi"] = "application/x-troff-msvideo",
			["mov"] = "video/quicktime",
		};

		/// <summary>The MIME type for the file name's extension, or null when the extension is unknown.</summary>
		public static string guessContentTypeFromName(string fname)
		{
			int dot = fname.LastIndexOf('.');
			int slash = System.Math.Max(fname.LastIndexOf('/'), fname.LastIndexOf('\\'));
			if (dot < 0 || dot < slash)
				return null;
			return types.TryGetValue(fname.Substring(dot + 1), out string type) ? type : null;
		}
	}
}
