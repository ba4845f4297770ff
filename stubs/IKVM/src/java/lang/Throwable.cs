// Stand-in for the Java class library: java.lang.Throwable over System.Exception, and the mapping of .NET exceptions to Java ones.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace java.lang
{
	[System.Serializable]
	public class Throwable : System.Exception, java.io.Serializable.__Interface
	{
		private static readonly ConditionalWeakTable<System.Exception, Throwable> mapped = new ConditionalWeakTable<System.Exception, Throwable>();

		private readonly string detailMessage;
		private System.Exception rawCause;
		private Throwable cause;
		private List<Throwable> suppressed;
		private StackTraceElement[] stackTrace;
		private System.Exception original;

		public Throwable() { }
		public Throwable(string message) : base(message) { detailMessage = message; }
		public Throwable(string message, System.Exception cause) : base(message, cause) { detailMessage = message; setCause(cause); }
		public Throwable(System.Exception cause) : base(cause == null ? null : instancehelper_toString(cause), cause)
		{
			detailMessage = cause == null ? null : instancehelper_toString(cause);
			setCause(cause);
		}
		protected Throwable(SerializationInfo info, StreamingContext context) : base(info, context) { detailMessage = base.Message; }

		private void setCause(System.Exception c)
		{
			rawCause = c;
		}

		public override string Message => getMessage() ?? base.Message;

		public virtual string getMessage() => detailMessage;
		public virtual string getLocalizedMessage() => getMessage();
		public virtual Throwable getCause() => cause ??= map(rawCause);

		public virtual string toString()
		{
			string message = getLocalizedMessage();
			string name = getClass().getName();
			return message != null ? name + ": " + message : name;
		}

		public virtual bool equals(object o) => ReferenceEquals(this, o);
		public virtual int hashCode() => RuntimeHelpers.GetHashCode(this);
		public Class getClass() => Class.of(GetType());

		/// <summary>
		/// This writes the .NET ToString of the exception, which holds its type, its message and
		/// the .NET stack trace. Java's printStackTrace instead writes toString, then one "at" line
		/// per frame, then the cause chain.
		/// </summary>
		public virtual void printStackTrace() => System.Console.Error.WriteLine(ToString());

		public virtual StackTraceElement[] getStackTrace()
		{
			if (stackTrace != null)
				return (StackTraceElement[])stackTrace.Clone();
			// The frames come from .NET's record of where this exception was thrown, so an
			// exception that was created but never thrown has no frames. Java records the stack
			// when the throwable is constructed.
			var frames = new System.Diagnostics.StackTrace(this, true).GetFrames();
			var result = new List<StackTraceElement>();
			foreach (var f in frames)
			{
				var m = f.GetMethod();
				if (m != null)
					result.Add(new StackTraceElement(m.DeclaringType == null ? "" : Class.of(m.DeclaringType).getName(), m.Name, f.GetFileName(), f.GetFileLineNumber()));
			}
			return result.ToArray();
		}

		/// <summary>
		/// A null array fails here with .NET's NullReferenceException, and null elements are kept.
		/// Java's setStackTrace throws NullPointerException in both cases.
		/// </summary>
		public virtual void setStackTrace(StackTraceElement[] trace) => stackTrace = (StackTraceElement[])trace.Clone();

		public void addSuppressed(Throwable exception)
		{
			if (exception == this)
				throw new IllegalArgumentException("Self-suppression not permitted", exception);
			(suppressed ??= new List<Throwable>()).Add(exception ?? throw new NullPointerException("Cannot suppress a null exception."));
		}


		// Java's Throwable methods for any .NET exception.
		public static string instancehelper_getMessage(System.Exception e) => e is Throwable t ? t.getMessage() : e.Message;
		public static string instancehelper_getLocalizedMessage(System.Exception e) => e is Throwable t ? t.getLocalizedMessage() : e.Message;
		public static Throwable instancehelper_getCause(System.Exception e) => e is Throwable t ? t.getCause() : map(e.InnerException);
		public static string instancehelper_toString(System.Exception e) => map(e).toString();
		public static void instancehelper_printStackTrace(System.Exception e) => System.Console.Error.WriteLine(e.ToString());
		public static StackTraceElement[] instancehelper_getStackTrace(System.Exception e) => map(e).getStackTrace();
		public static void instancehelper_setStackTrace(System.Exception e, StackTraceElement[] trace) => map(e).setStackTrace(trace);
		public static void instancehelper_addSuppressed(System.Exception e, System.Exception s) => map(e).addSuppressed(map(s));

		/// <summary>What a Java throw raises: a Java exception mapped from a .NET one is thrown as that .NET exception.</summary>
		public static System.Exception __nb13fd5996ee5e4f6b5d3ea20(System.Exception e) => e is Throwable t && t.original != null ? t.original : e;

		/// <summary>
		/// The Java exception for a .NET one: Java exceptions stay as they are, the .NET exceptions that have a
		/// Java counterpart become it (the original kept as InnerException), the others a plain Throwable.
		/// </summary>
		public static Throwable map(System.Exception e)
		{
			if (e == null || e is Throwable)
				return (Throwable)e;
			return mapped.GetValue(e, x =>
			{
				string m = x.Message;
				Throwable t = x switch
				{
					System.NullReferenceException => new NullPointerException(null, x),
					System.InvalidCastException => new ClassCastException(m, x),
					System.IndexOutOfRangeException => new ArrayIndexOutOfBoundsException(m, x),
					System.ArgumentOutOfRangeException => new IndexOutOfBoundsException(m, x),
					System.FormatException => new NumberFormatException(m, x),
					System.ArgumentException => new IllegalArgumentException(m, x),
					System.ArithmeticException => new ArithmeticException(m, x),
					System.NotSupportedException => new UnsupportedOperationException(m, x),
					System.InvalidOperationException => new IllegalStateException(m, x),
					System.OutOfMemoryException => new OutOfMemoryError(m, x),
					System.Threading.ThreadInterruptedException => new InterruptedException(m, x),
					System.IO.FileNotFoundException => new java.io.FileNotFoundException(m, x),
					System.IO.DirectoryNotFoundException => new java.io.FileNotFoundException(m, x),
					System.IO.IOException => new java.io.IOException(m, x),
					System.Net.Sockets.SocketException => new java.io.IOException(m, x),
					System.UnauthorizedAccessException => new SecurityException(m, x),
					_ => new Throwable(m, x),
				};
				t.rawCause = null;
				t.original = x;
				return t;
			});
		}
	}

	public sealed class StackTraceElement : Object, java.io.Serializable.__Interface
	{
		private readonly string declaringClass, methodName, fileName;
		private readonly int lineNumber;

		public StackTraceElement(string declaringClass, string methodName, string fileName, int lineNumber)
		{
			this.declaringClass = declaringClass; this.methodName = methodName; this.fileName = fileName; this.lineNumber = lineNumber;
		}

		public override string toString() => declaringClass + "." + methodName + "(" + (fileName != null && lineNumber > 0 ? fileName + ":" + lineNumber : fileName ?? "Unknown Source") + ")";
	}
}
