// Stand-in for the Java class library: java.lang.ClassLoader over a .NET assembly, and the java.lang interfaces Iterable and AutoCloseable.
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;

namespace java.lang
{
	/// <summary>Loads classes by Java name and resources from the assembly's embedded resources or the program folder.</summary>
	public class ClassLoader : Object
	{
		private static readonly ConcurrentDictionary<Assembly, ClassLoader> loaders = new ConcurrentDictionary<Assembly, ClassLoader>();
		private static readonly ClassLoader system = new ClassLoader(null);
		private readonly Assembly assembly;

		private ClassLoader(Assembly assembly) { this.assembly = assembly; }

		internal static ClassLoader of(Assembly assembly) => loaders.GetOrAdd(assembly, a => new ClassLoader(a));

		public static ClassLoader getSystemClassLoader() => system;

		public static java.io.InputStream getSystemResourceAsStream(string name) => system.getResourceAsStream(name);

		public java.io.InputStream getResourceAsStream(string name)
		{
			name = name.TrimStart('/');
			var assemblies = assembly != null ? new[] { assembly } : System.AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic);
			string manifestName = name.Replace('/', '.');
			foreach (Assembly a in assemblies)
			{
				string resource = a.GetManifestResourceNames().FirstOrDefault(r => r == manifestName || r.EndsWith("." + manifestName));
				if (resource != null)
					return new ikvm.io.InputStreamWrapper(a.GetManifestResourceStream(resource));
			}
			string file = Path.Combine(System.AppContext.BaseDirectory, name);
			return File.Exists(file) ? new ikvm.io.InputStreamWrapper(File.OpenRead(file)) : null;
		}
	}

	public interface Iterable
	{
		java.util.Iterator iterator();

		/// <summary>Java's default method: runs the action for each element in iteration order.</summary>
		void forEach(java.util.function.Consumer action)
		{
			java.util.Iterator it = iterator();
			while (it.hasNext())
				action.accept(it.next());
		}
	}

	public interface AutoCloseable
	{
		void close();
	}
}
