// Stand-in for java.lang.StringBuilder (Java class library), over System.Text.StringBuilder.
namespace java.lang
{
	public sealed class StringBuilder : Object
	{
		private readonly global::System.Text.StringBuilder buffer;

		public StringBuilder() { buffer = new global::System.Text.StringBuilder(); }
		public StringBuilder(string str) { buffer = new global::System.Text.StringBuilder(str); }

		public StringBuilder append(string str) { buffer.Append(str ?? "null"); return this; }
		/// <summary>
		/// A char binds here and appends its number, 97 for 'a', unlike Java's append(char).
		/// </summary>
		public StringBuilder append(int i) { buffer.Append(i); return this; }
		public StringBuilder append(bool b) { buffer.Append(b ? "true" : "false"); return this; }
		public StringBuilder append(object obj) { buffer.Append(obj == null ? "null" : Object.instancehelper_toString(obj)); return this; }

		public override string toString() { return buffer.ToString(); }
	}
}
