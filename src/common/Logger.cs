/*
 * getLogger lazily creates a single shared Logger. Its methods write debug, info and error
 * messages to standard output, each prefixed with its level tag.
 */
using System;

namespace dalvilin.common
{
	public class Logger : Object
	{
		private static Logger logger = null;
		private Logger()
		{
		}

		public static Logger getLogger()
		{
			if (logger == null)
			{
				logger = new Logger();
			}
			return logger;
		}

		public virtual void debug(string debugMessage)
		{
			Console.WriteLine("++DEBUG++ " + debugMessage);
		}

		public virtual void info(string infoMessage)
		{
			Console.WriteLine("++INFO++ " + infoMessage);
		}

		public virtual void error(string errorMessage)
		{
			Console.WriteLine("++ERROR++ " + errorMessage);
		}
	}
}
