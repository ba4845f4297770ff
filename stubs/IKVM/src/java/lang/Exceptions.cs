// Stand-in for the Java class library: the java.lang exception and error classes that the program throws or catches.
using System.Runtime.Serialization;

namespace java.lang
{
	/// <summary>
	/// Java's Exception, RuntimeException and Error each also have a protected constructor taking a
	/// message, a cause and two flags for suppression and a writable stack trace; this stub has
	/// none of these, only the .NET serialization constructor.
	/// </summary>
	[System.Serializable]
	public class Exception : Throwable
	{
		public Exception() { }
		public Exception(string message) : base(message) { }
		public Exception(string message, System.Exception cause) : base(message, cause) { }
		public Exception(System.Exception cause) : base(cause) { }
		protected Exception(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[System.Serializable]
	public class RuntimeException : Exception
	{
		public RuntimeException() { }
		public RuntimeException(string message) : base(message) { }
		public RuntimeException(string message, System.Exception cause) : base(message, cause) { }
		public RuntimeException(System.Exception cause) : base(cause) { }
		protected RuntimeException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[System.Serializable]
	public class Error : Throwable
	{
		public Error() { }
		public Error(string message) : base(message) { }
		public Error(string message, System.Exception cause) : base(message, cause) { }
		public Error(System.Exception cause) : base(cause) { }
		protected Error(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[System.Serializable]
	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException() { }
		public IllegalArgumentException(string message) : base(message) { }
		public IllegalArgumentException(string message, System.Exception cause) : base(message, cause) { }
		public IllegalArgumentException(System.Exception cause) : base(cause) { }
	}

	[System.Serializable]
	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException() { }
		public IllegalStateException(string message) : base(message) { }
		public IllegalStateException(string message, System.Exception cause) : base(message, cause) { }
		public IllegalStateException(System.Exception cause) : base(cause) { }
	}

	[System.Serializable]
	public class NullPointerException : RuntimeException
	{
		public NullPointerException() { }
		public NullPointerException(string message) : base(message) { }
		/// <summary>
		/// Java's NullPointerException has no constructor taking a cause; this stub adds two, as it
		/// does for the other classes here whose Java versions take only no argument or a message:
		/// ClassCastException, both index exceptions, NumberFormatException, ArithmeticException,
		/// InterruptedException, IllegalAccessException, InstantiationException,
		/// NoSuchMethodException and the five Error subclasses.
		/// </summary>
		public NullPointerException(string message, System.Exception cause) : base(message, cause) { }
		public NullPointerException(System.Exception cause) : base(cause) { }
	}

	[System.Serializable]
	public class UnsupportedOperationException : RuntimeException
	{
		public UnsupportedOperationException() { }
		public UnsupportedOperationException(string message) : base(message) { }
		public UnsupportedOperationException(string message, System.Exception cause) : base(message, cause) { }
		public UnsupportedOperationException(System.Exception cause) : base(cause) { }
	}

	[System.Serializable]
	public class ClassCastException : RuntimeException
	{
		public ClassCastException() { }
		public ClassCastException(string message) : base(message) { }
		public ClassCastException(string message, System.Exception cause) : base(message, cause) { }
		public ClassCastException(System.Exception cause) : base(cause) { }
	}

	[System.Serializable]
	public class IndexOutOfBoundsException : RuntimeException
	{
		/// <summary>
		/// Java's IndexOutOfBoundsException also takes an int index and builds the message "Index
		/// out of range: " plus the index, and ArrayIndexOutOfBoundsException does likewise with
		/// "Array index out of range: "; this stub has no index constructor.
		/// </summary>
		public IndexOutOfBoundsException() { }
		public IndexOutOfBoundsException(string message) : base(message) { }
		public IndexOutOfBoundsException(string message, System.Exception cause) : base(message, cause) { }
		public IndexOutOfBoundsException(System.Exception cause) : base(cause) { }
	}

	[System.Serializable]
	public class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException
	{
		public ArrayIndexOutOfBoundsException() { }
		public ArrayIndexOutOfBoundsException(string message) : base(message) { }
		public ArrayIndexOutOfBoundsException(string message, System.Exception cause) : base(message, cause) { }
		public ArrayIndexOutOfBoundsException(System.Exception cause) : base(cause) { }
	}

	[System.Serializable]
	public class NumberFormatException : IllegalArgumentException
	{
		public NumberFormatException() { }
		public NumberFormatException(string message) : base(message) { }
		public NumberFormatException(string message, System.Exception cause) : base(message, cause) { }
		public NumberFormatException(System.Exception cause) : base(cause) { }
	}

	[System.Serializable]
	public class ArithmeticException : RuntimeException
	{
		public ArithmeticException() { }
		public ArithmeticException(string message) : base(message) { }
		public ArithmeticException(string message, System.Exception cause) : base(message, cause) { }
		public ArithmeticException(System.Exception cause) : base(cause) { }
	}

	[System.Serializable]
	public class SecurityException : RuntimeException
	{
		public SecurityException() { }
		public SecurityException(string message) : base(message) { }
		public SecurityException(string message, System.Exception cause) : base(message, cause) { }
		public SecurityException(System.Exception cause) : base(cause) { }
	}

	[System.Serializable]
	public class InterruptedException : Exception
	{
		public InterruptedException() { }
		public InterruptedException(string message) : base(message) { }
		public InterruptedException(string message, System.Exception cause) : base(message, cause) { }
		public InterruptedException(System.Exception cause) : base(cause) { }
	}

	[System.Serializable]
	public class ReflectiveOperationException : Exception
	{
		public ReflectiveOperationException() { }
		public ReflectiveOperationException(string message) : base(message) { }
		public ReflectiveOperationException(string message, System.Exception cause) : base(message, cause) { }
		public ReflectiveOperationException(System.Exception cause) : base(cause) { }
	}

	[System.Serializable]
	public class ClassNotFoundException : ReflectiveOperationException
	{
		public ClassNotFoundException() { }
		public ClassNotFoundException(string message) : base(message) { }
		public ClassNotFoundException(string message, System.Exception cause) : base(message, cause) { }
		public ClassNotFoundException(System.Exception cause) : base(cause) { }
	}

	[System.Serializable]
	public class IllegalAccessException : ReflectiveOperationException
	{
		public IllegalAccessException() { }
		public IllegalAccessException(string message) : base(message) { }
		public IllegalAccessException(string message, System.Exception cause) : base(message, cause) { }
		public IllegalAccessException(System.Exception cause) : base(cause) { }
	}

	[System.Serializable]
	public class InstantiationException : ReflectiveOperationException
	{
		public InstantiationException() { }
		public InstantiationException(string message) : base(message) { }
		public InstantiationException(string message, System.Exception cause) : base(message, cause) { }
		public InstantiationException(System.Exception cause) : base(cause) { }
	}

	[System.Serializable]
	public class NoSuchMethodException : ReflectiveOperationException
	{
		public NoSuchMethodException() { }
		public NoSuchMethodException(string message) : base(message) { }
		public NoSuchMethodException(string message, System.Exception cause) : base(message, cause) { }
		public NoSuchMethodException(System.Exception cause) : base(cause) { }
	}

	[System.Serializable]
	public class AbstractMethodError : Error
	{
		public AbstractMethodError() { }
		public AbstractMethodError(string message) : base(message) { }
		public AbstractMethodError(string message, System.Exception cause) : base(message, cause) { }
		public AbstractMethodError(System.Exception cause) : base(cause) { }
	}

	[System.Serializable]
	public class InstantiationError : Error
	{
		public InstantiationError() { }
		public InstantiationError(string message) : base(message) { }
		public InstantiationError(string message, System.Exception cause) : base(message, cause) { }
		public InstantiationError(System.Exception cause) : base(cause) { }
	}

	[System.Serializable]
	public class NoSuchFieldError : Error
	{
		public NoSuchFieldError() { }
		public NoSuchFieldError(string message) : base(message) { }
		public NoSuchFieldError(string message, System.Exception cause) : base(message, cause) { }
		public NoSuchFieldError(System.Exception cause) : base(cause) { }
	}

	[System.Serializable]
	public class NoSuchMethodError : Error
	{
		public NoSuchMethodError() { }
		public NoSuchMethodError(string message) : base(message) { }
		public NoSuchMethodError(string message, System.Exception cause) : base(message, cause) { }
		public NoSuchMethodError(System.Exception cause) : base(cause) { }
	}

	[System.Serializable]
	public class OutOfMemoryError : Error
	{
		public OutOfMemoryError() { }
		public OutOfMemoryError(string message) : base(message) { }
		public OutOfMemoryError(string message, System.Exception cause) : base(message, cause) { }
		public OutOfMemoryError(System.Exception cause) : base(cause) { }
	}
}
