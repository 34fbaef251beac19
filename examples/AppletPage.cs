using System;
using System.Collections.Generic;

namespace dalvilin.examples
{
	/// <summary>
	/// Example: does the part of the web page that hosts WebsignerApplet. It gives the applet the
	/// parameters named on its command line, calls init() and open(...) as the page's script does,
	/// and when the applet runs the submit script prints what the page reads; when it runs the
	/// cancel script it says so.
	/// Start: AppletPage action text-or-file [name=value ...], for example
	/// dalvilin.examples.AppletPage sign "hello" enableExpiryCheck=true certificateClass=2
	/// </summary>
	public class AppletPage : netscape.javascript.JSObject, java.applet.AppletStub
	{
		private readonly Dictionary<string, string> parameters = new Dictionary<string, string>();
		private WebsignerApplet applet;

		public virtual string getParameter(string name)
		{
			string value;
			return parameters.TryGetValue(name, out value) ? value : null;
		}

		public override object eval(string script)
		{
			if (script == "dalvilinCancel()")
			{
				Console.WriteLine("page: signing cancelled");
				return null;
			}
			Console.WriteLine("page: getGeneratedSignature = " + applet.getGeneratedSignature());
			Console.WriteLine("page: getCommonNameOfSigner = " + applet.getCommonNameOfSigner());
			Console.WriteLine("page: getSerialNumber = " + applet.getSerialNumber());
			Console.WriteLine("page: getIssuerCommonName = " + applet.getIssuerCommonName());
			Console.WriteLine("page: getIssuedDate = " + applet.getIssuedDate());
			Console.WriteLine("page: getExpiryDate = " + applet.getExpiryDate());
			Console.WriteLine("page: getEmail = " + applet.getEmail());
			Console.WriteLine("page: getCountry = " + applet.getCountry());
			Console.WriteLine("page: getCertificateClass = " + applet.getCertificateClass());
			Console.WriteLine("page: getIPaddress = " + applet.getIPaddress());
			Console.WriteLine("page: getMACaddress = " + applet.getMACaddress());
			Console.WriteLine("page: getXML = " + applet.getXML());
			return null;
		}

		public static void main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: dalvilin.examples.AppletPage action text-or-file [name=value ...]");
				return;
			}
			AppletPage page = new AppletPage();
			for (int i = 2; i < args.Length; i++)
			{
				int equals = args[i].IndexOf('=');
				page.parameters[args[i].Substring(0, equals)] = args[i].Substring(equals + 1);
			}
			bool file = args[0] == "fsign";
			page.applet = new WebsignerApplet();
			page.applet.setStub(page);
			page.applet.init();
			page.applet.open(file ? "" : args[1], args[0], file ? args[1] : "", "AAAPZ0000Z", "dalvilinSubmit()", "dalvilinCancel()");
		}
	}
}
