// Stand-in for java.lang.Throwable and the java.lang exception and error classes (Java class library).
namespace java.lang
{
	public class Throwable : global::System.Exception
	{
		private readonly string detailMessage;

		public Throwable() : base() { }
		public Throwable(string message) : base(message) { detailMessage = message; }
		public Throwable(global::System.Exception cause) : this(cause == null ? null : Object.instancehelper_toString(cause), cause) { }
		public Throwable(string message, global::System.Exception cause) : base(message, cause) { detailMessage = message; }

		public virtual string getMessage() { return detailMessage; }

		public virtual string toString()
		{
			string name = Object.instancehelper_getClass(this).getName();
			return getMessage() == null ? name : name + ": " + getMessage();
		}

		public override string ToString() { return toString(); }

		public void printStackTrace() { instancehelper_printStackTrace(this); }

		/// <summary>
		/// Prints .NET's stack trace text rather than Java's "at" lines, and a cause that is not a
		/// Throwable is printed by its string alone, with no trace and no causes after it.
		/// </summary>
		public static void instancehelper_printStackTrace(global::System.Exception e)
		{
			string prefix = "";
			for (; e != null; e = e.InnerException, prefix = "Caused by: ")
			{
				System.err.println(prefix + Object.instancehelper_toString(e));
				if (!(e is Throwable)) return;
				if (e.StackTrace != null) System.err.println(e.StackTrace);
			}
		}
	}

	public class Exception : Throwable
	{
		public Exception() { }
		public Exception(string message) : base(message) { }
		public Exception(global::System.Exception cause) : base(cause) { }
		public Exception(string message, global::System.Exception cause) : base(message, cause) { }
	}

	public class RuntimeException : Exception
	{
		public RuntimeException(string message, global::System.Exception cause) : base(message, cause) { }
	}

	public class NullPointerException : RuntimeException
	{
		internal NullPointerException(global::System.Exception x) : base(null, x) { }
	}

	public class ClassCastException : RuntimeException
	{
		internal ClassCastException(global::System.Exception x) : base(x.Message, x) { }
	}

	public class IndexOutOfBoundsException : RuntimeException
	{
		internal IndexOutOfBoundsException(string message, global::System.Exception x) : base(message, x) { }
	}

	public class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException
	{
		internal ArrayIndexOutOfBoundsException(global::System.Exception x) : base(x.Message, x) { }
	}

	public class InterruptedException : Exception { }

	public class NoSuchFieldException : Exception
	{
		public NoSuchFieldException(string name) : base(name) { }
	}

	public class Error : Throwable
	{
		public Error(string message) : base(message) { }
	}

	public class LinkageError : Error
	{
		public LinkageError(string message) : base(message) { }
	}

	public class NoClassDefFoundError : LinkageError
	{
		public NoClassDefFoundError(string message) : base(message) { }
	}
}
