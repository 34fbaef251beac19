// Stand-in for java.lang.System (Java class library): standard streams, and system properties with -D items of JAVA_TOOL_OPTIONS.
namespace java.lang
{
	public static class System
	{
		public static readonly java.io.PrintStream @out = new java.io.PrintStream(global::System.Console.Out);
		public static readonly java.io.PrintStream err = new java.io.PrintStream(global::System.Console.Error);

		public static void exit(int status) { global::System.Environment.Exit(status); }

		public static string getProperty(string key)
		{
			foreach (string option in toolOptions())
			{
				if (option.StartsWith("-D" + key + "=")) return option.Substring(key.Length + 3);
				if (option == "-D" + key) return "";
			}
			if (key != "os.name") return null;
			switch (global::System.Environment.OSVersion.Platform)
			{
				case global::System.PlatformID.Win32NT: return "Windows";
				case global::System.PlatformID.MacOSX: return "Mac OS X";
				default: return "Linux";
			}
		}

		// Splits JAVA_TOOL_OPTIONS at white space as a JVM does; quotes keep white space inside an item.
		private static global::System.Collections.Generic.List<string> toolOptions()
		{
			var options = new global::System.Collections.Generic.List<string>();
			string text = global::System.Environment.GetEnvironmentVariable("JAVA_TOOL_OPTIONS") ?? "";
			var item = new global::System.Text.StringBuilder();
			char quote = '\0';
			foreach (char c in text + " ")
			{
				if (quote != '\0') { if (c == quote) quote = '\0'; else item.Append(c); }
				else if (c == '"' || c == '\'') quote = c;
				else if (char.IsWhiteSpace(c)) { if (item.Length > 0) options.Add(item.ToString()); item.Clear(); }
				else item.Append(c);
			}
			return options;
		}
	}
}
