// Stand-in for java.util.logging.Logger and Level (Java class library): records go to standard error as Java's console handler writes them.
namespace java.util.logging
{
	public class Level : java.lang.Object
	{
		public static readonly Level SEVERE = new Level("SEVERE");
		private readonly string name;

		private Level(string name) { this.name = name; }

		public override string toString() { return name; }
	}

	public class Logger : java.lang.Object
	{
		private readonly string name;

		private Logger(string name) { this.name = name; }

		public static Logger getLogger(string name) { return new Logger(name); }

		public void log(Level level, string msg, System.Exception thrown)
		{
			java.lang.System.err.println(System.DateTime.Now.ToString("MMM dd, yyyy h:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture) + " " + name);
			java.lang.System.err.println(level + ": " + (msg ?? "null"));
			if (thrown != null) java.lang.Throwable.instancehelper_printStackTrace(thrown);
		}
	}
}
