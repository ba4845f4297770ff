// Stand-in for the Java class library: java.util.stream.Stream (map and collect over a sequence) and
// Collectors.joining.
using System.Collections.Generic;
using System.Linq;

namespace java.util.stream
{
	public interface Stream
	{
		Stream map(java.util.function.Function mapper);
		object collect(Collector collector);
	}

	public interface Collector
	{
	}

	/// <summary>A sequential stream over values taken from a collection.</summary>
	internal sealed class ArrayStream : java.lang.Object, Stream
	{
		private readonly IEnumerable<object> values;

		internal ArrayStream(IEnumerable<object> values) { this.values = values; }

		public Stream map(java.util.function.Function mapper) => new ArrayStream(values.Select(mapper.apply));
		public object collect(Collector collector) => ((Collectors.Joining)collector).join(values);
	}

	public sealed class Collectors
	{
		private Collectors() { }

		public static Collector joining(java.lang.CharSequence delimiter) => new Joining(delimiter.toString());

		internal sealed class Joining : java.lang.Object, Collector
		{
			private readonly string delimiter;
			internal Joining(string delimiter) { this.delimiter = delimiter; }

			/// <summary>The values as strings (CharSequences), delimiter between them.</summary>
			internal string join(IEnumerable<object> values) => string.Join(delimiter, values.Select(v => java.lang.Object.instancehelper_toString(v ?? "null")));
		}
	}
}
