// Stand-in for netscape.javascript.JSObject (the browser page's script engine, not here): the page hosting the applet, as its AppletStub, runs the scripts.
namespace netscape.javascript
{
	public abstract class JSObject : java.lang.Object
	{
		public abstract object eval(string script);

		public static JSObject getWindow(java.applet.Applet applet)
		{
			JSObject window = applet.stub as JSObject;
			if (window == null) throw new JSException("No page hosts this applet");
			return window;
		}
	}

	public class JSException : java.lang.RuntimeException
	{
		public JSException(string message) : base(message, null) { }
	}
}
