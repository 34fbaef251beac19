// Stand-in for java.text.DateFormat and SimpleDateFormat (Java class library); the patterns used here (dd, MM, MMM, yy, yyyy) mean the same in .NET.
using System.Globalization;

namespace java.text
{
	public abstract class DateFormat : java.lang.Object
	{
		public abstract string format(object obj);

		public abstract java.util.Date parse(string source);
	}

	public class SimpleDateFormat : DateFormat
	{
		private readonly string pattern;

		public SimpleDateFormat(string pattern) { this.pattern = pattern; }

		public override string format(object obj) { return ((java.util.Date)obj).toLocalTime().ToString(pattern, CultureInfo.InvariantCulture); }

		public override java.util.Date parse(string source)
		{
			System.DateTime value;
			if (!System.DateTime.TryParseExact(source, pattern, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out value))
				throw new ParseException("Unparseable date: \"" + source + "\"");
			return new java.util.Date(value);
		}
	}

	public class ParseException : java.lang.Exception
	{
		public ParseException(string message) : base(message) { }
	}
}
