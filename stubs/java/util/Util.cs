// Stand-in for java.util's collections, Date and StringTokenizer (Java class library), over System.Collections.
namespace java.util
{
	public interface Iterator { bool hasNext(); object next(); }

	public interface Enumeration { bool hasMoreElements(); object nextElement(); }

	public interface Collection { Iterator iterator(); int size(); }

	public interface List : Collection { object get(int index); bool add(object e); }

	public class ArrayList : java.lang.Object, List
	{
		private readonly System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();

		public bool add(object e) { items.Add(e); return true; }
		/// <summary>
		/// A bad index throws .NET's ArgumentOutOfRangeException here, unlike Java's ArrayList,
		/// which throws IndexOutOfBoundsException.
		/// </summary>
		public object get(int index) { return items[index]; }
		public int size() { return items.Count; }
		public object[] toArray() { return items.ToArray(); }
		/// <summary>
		/// The cursor walks a snapshot, so adding items after it is made neither shows up nor
		/// throws, unlike Java's fail-fast iterator, which throws ConcurrentModificationException.
		/// </summary>
		public Iterator iterator() { return new Cursor(items.ToArray()); }
		internal Enumeration elements() { return new Cursor(items.ToArray()); }

		private sealed class Cursor : Iterator, Enumeration
		{
			private readonly object[] items;
			private int position;

			internal Cursor(object[] items) { this.items = items; }

			public bool hasNext() { return position < items.Length; }
			public object next() { if (!hasNext()) throw new NoSuchElementException(); return items[position++]; }
			public bool hasMoreElements() { return hasNext(); }
			public object nextElement() { return next(); }
		}
	}

	public class Vector : ArrayList { }

	public class NoSuchElementException : java.lang.RuntimeException
	{
		public NoSuchElementException() : base(null, null) { }
	}

	public class Date : java.lang.Object
	{
		private static readonly System.DateTime epoch = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
		private readonly long time;

		public Date() : this((long)(System.DateTime.UtcNow - epoch).TotalMilliseconds) { }

		internal Date(long time) { this.time = time; }

		internal Date(System.DateTime dateTime) : this((long)(dateTime.ToUniversalTime() - epoch).TotalMilliseconds) { }

		internal System.DateTime toLocalTime() { return epoch.AddMilliseconds(time).ToLocalTime(); }

		public long getTime() { return time; }

		public bool before(Date when) { return time < when.time; }
	}

	public class StringTokenizer : java.lang.Object
	{
		private readonly string[] tokens;
		private int next;

		public StringTokenizer(string str, string delim) { tokens = str.Split(delim.ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries); }

		public bool hasMoreTokens() { return next < tokens.Length; }

		public string nextToken() { if (!hasMoreTokens()) throw new NoSuchElementException(); return tokens[next++]; }
	}
}
