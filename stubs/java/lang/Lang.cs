// Stand-in for java.lang.Integer, Boolean, Byte and Thread (Java class library): the static helpers src/ calls.
namespace java.lang
{
	public sealed class Integer : Object
	{
		public static string toString(int i) { return i.ToString(global::System.Globalization.CultureInfo.InvariantCulture); }

		public static string toString(int i, int radix)
		{
			if (radix < 2 || radix > 36) radix = 10;
			if (i == 0) return "0";
			long value = global::System.Math.Abs((long)i);
			var digits = new global::System.Text.StringBuilder();
			for (; value > 0; value /= radix) digits.Insert(0, "0123456789abcdefghijklmnopqrstuvwxyz"[(int)(value % radix)]);
			return (i < 0 ? "-" : "") + digits;
		}
	}

	public sealed class Boolean : Object
	{
		public static bool parseBoolean(string s) { return s != null && s.Equals("true", global::System.StringComparison.OrdinalIgnoreCase); }
	}

	public sealed class Byte : Object
	{
		internal readonly byte value;

		private Byte(byte value) { this.value = value; }

		public static Byte valueOf(byte b) { return new Byte(b); }
	}

	public class Thread : Object
	{
		// On the UI thread the window events keep flowing while it sleeps, as they do on Java's separate event thread.
		public static void sleep(long millis)
		{
			if (global::System.Threading.Thread.CurrentThread.GetApartmentState() != global::System.Threading.ApartmentState.STA)
			{
				global::System.Threading.Thread.Sleep((int)millis);
				return;
			}
			var watch = global::System.Diagnostics.Stopwatch.StartNew();
			while (watch.ElapsedMilliseconds < millis)
			{
				global::System.Windows.Forms.Application.DoEvents();
				global::System.Threading.Thread.Sleep(10);
			}
		}
	}
}
