// Stand-in for the Java class library: java.nio.charset.Charset (named by its canonical name) and StandardCharsets.
namespace java.nio.charset
{
	public class Charset : java.lang.Object
	{
		private readonly string charsetName;

		internal Charset(string name) { charsetName = name; }

		public string name() => charsetName;
		public override string toString() => charsetName;
	}

	public sealed class StandardCharsets
	{
		private StandardCharsets() { }

		public static readonly Charset UTF_8 = new Charset("UTF-8");
	}
}
