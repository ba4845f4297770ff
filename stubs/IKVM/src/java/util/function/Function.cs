// Stand-in for the Java class library: java.util.function.Function and Consumer, with their default methods
// also reachable as the static helpers that the decompiled implementations call.
namespace java.util.function
{
	public interface Function
	{
		object apply(object t);

		Function compose(Function before) => __DefaultMethods.compose(this, before);
		Function andThen(Function after) => __DefaultMethods.andThen(this, after);

		public static Function __n67dba47f1395bfb0dcac5b18(Function self, Function before) => __DefaultMethods.compose(self, before);
		public static Function __n371e0bbe69d3da72c8a9571a(Function self, Function after) => __DefaultMethods.andThen(self, after);

		public static class __DefaultMethods
		{
			/// <summary>The function that applies before, then self.</summary>
			public static Function compose(Function self, Function before)
			{
				java.util.Objects.requireNonNull(before);
				return new Lambda(t => self.apply(before.apply(t)));
			}

			/// <summary>The function that applies self, then after.</summary>
			public static Function andThen(Function self, Function after)
			{
				java.util.Objects.requireNonNull(after);
				return new Lambda(t => after.apply(self.apply(t)));
			}
		}

		private sealed class Lambda : java.lang.Object, Function
		{
			private readonly System.Func<object, object> body;
			internal Lambda(System.Func<object, object> body) { this.body = body; }
			public object apply(object t) => body(t);
		}
	}

	public interface Consumer
	{
		void accept(object t);

		Consumer andThen(Consumer after) => __DefaultMethods.andThen(this, after);

		public static Consumer __n371e0bbe69d3da72c8a9571a(Consumer self, Consumer after) => __DefaultMethods.andThen(self, after);

		public static class __DefaultMethods
		{
			/// <summary>The consumer that gives each value to self, then to after.</summary>
			public static Consumer andThen(Consumer self, Consumer after)
			{
				java.util.Objects.requireNonNull(after);
				return new Lambda(t =>
				{
					self.accept(t);
					after.accept(t);
				});
			}
		}

		private sealed class Lambda : java.lang.Object, Consumer
		{
			private readonly System.Action<object> body;
			internal Lambda(System.Action<object> body) { this.body = body; }
			public void accept(object t) => body(t);
		}
	}
}
