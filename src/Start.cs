using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace dalvilin
{
	/// <summary>
	/// The start, as the java command: runs main(string[]) of the class named by the first argument
	/// (dalvilin.WebsignerApplet when none is given) with the other arguments on one UI thread, then
	/// keeps the window events flowing until no window is showing.
	/// </summary>
	public static class Start
	{
		public static int Main(string[] args)
		{
			string className = args.Length > 0 ? args[0] : "dalvilin.WebsignerApplet";
			Type type = typeof(Start).Assembly.GetType(className.Replace('$', '+'));
			MethodInfo main = type == null ? null : type.GetMethod("main", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(string[]) }, null);
			if (main == null)
			{
				Console.Error.WriteLine("Error: Could not find or load main class " + className);
				return 1;
			}
			int status = 0;
			Thread thread = new Thread(() =>
			{
				try
				{
					main.Invoke(null, new object[] { args.Skip(1).ToArray() });
				}
				catch (TargetInvocationException e)
				{
					Console.Error.Write("Exception in thread \"main\" ");
					java.lang.Throwable.instancehelper_printStackTrace(e.InnerException);
					status = 1;
				}
				System.Windows.Forms.Timer watch = new System.Windows.Forms.Timer { Interval = 50 };
				watch.Tick += (sender, e) =>
				{
					if (!Application.OpenForms.Cast<Form>().Any(form => form.Visible))
						Application.ExitThread();
				};
				watch.Start();
				Application.Run();
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			return status;
		}
	}
}
