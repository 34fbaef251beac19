// Stand-in for java.lang.String (Java class library) in IKVM's form: static helpers over System.String.
using System.Text.RegularExpressions;

namespace java.lang
{
	public static class String
	{
		private static readonly char[] whitespace = new char[33];

		static String() { for (int i = 0; i < whitespace.Length; i++) whitespace[i] = (char)i; }

		public static byte[] instancehelper_getBytes(string s) { return global::System.Text.Encoding.UTF8.GetBytes(s); }
		public static bool instancehelper_equalsIgnoreCase(string s, string other) { return s.Equals(other, global::System.StringComparison.OrdinalIgnoreCase); }
		public static bool instancehelper_equals(string s, object other) { return s.Equals(other); }
		public static string instancehelper_trim(string s) { return s.Trim(whitespace); }
		public static int instancehelper_length(string s) { return s.Length; }
		public static char instancehelper_charAt(string s, int index) { return s[index]; }
		public static int instancehelper_indexOf(string s, string str) { return s.IndexOf(str, global::System.StringComparison.Ordinal); }
		public static int instancehelper_indexOf(string s, string str, int fromIndex) { return fromIndex >= s.Length ? (str.Length == 0 ? s.Length : -1) : s.IndexOf(str, global::System.Math.Max(fromIndex, 0), global::System.StringComparison.Ordinal); }
		public static string instancehelper_substring(string s, int beginIndex) { return s.Substring(beginIndex); }
		public static string instancehelper_substring(string s, int beginIndex, int endIndex) { return s.Substring(beginIndex, endIndex - beginIndex); }
		/// <summary>
		/// Uses invariant rules, where Java uses the default locale; ß stays ß instead of Java's
		/// "SS".
		/// </summary>
		public static string instancehelper_toUpperCase(string s) { return s.ToUpperInvariant(); }
		/// <summary>
		/// The pattern is read by .NET's Regex, whose syntax differs from java.util.regex in
		/// places, such as possessive quantifiers.
		/// </summary>
		public static bool instancehelper_matches(string s, string regex) { return Regex.IsMatch(s, "\\A(?:" + regex + ")\\z"); }
		public static bool instancehelper_startsWith(string s, string prefix) { return s.StartsWith(prefix, global::System.StringComparison.Ordinal); }
		public static bool instancehelper_endsWith(string s, string suffix) { return s.EndsWith(suffix, global::System.StringComparison.Ordinal); }
		public static char[] instancehelper_toCharArray(string s) { return s.ToCharArray(); }
		public static string instancehelper_concat(string s, string str) { return s.ToString() + str.ToString(); }
		public static string newhelper() { return ""; }
		/// <summary>
		/// Always decodes UTF-8, where Java uses the platform default charset.
		/// </summary>
		public static string newhelper(byte[] bytes) { return global::System.Text.Encoding.UTF8.GetString(bytes); }

		// Java's Formatter for the conversions used here: %[-][0][width](s|d|x|X|%|n).
		public static string format(string format, params object[] args)
		{
			int next = 0;
			return Regex.Replace(format, "%(-)?(0)?(\\d+)?([sdxX%n])", m =>
			{
				char conversion = m.Groups[4].Value[0];
				if (conversion == '%') return "%";
				if (conversion == 'n') return global::System.Environment.NewLine;
				object arg = args[next++];
				string text;
				if (conversion == 's') text = arg == null ? "null" : Object.instancehelper_toString(arg);
				else
				{
					long value = arg is Byte b ? b.value : global::System.Convert.ToInt64(arg);
					if (conversion == 'd') text = value.ToString();
					else
					{
						// Only int is masked to 32 bits; a negative Byte prints all 64 bits, -1 as
						// ffffffffffffffff, where Java prints ff.
						if (value < 0) value &= arg is int ? 0xFFFFFFFFL : -1L;
						text = value.ToString(conversion == 'X' ? "X" : "x");
					}
				}
				int width = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0;
				if (m.Groups[1].Success) return text.PadRight(width);
				return text.PadLeft(width, m.Groups[2].Success ? '0' : ' ');
			});
		}
	}
}
