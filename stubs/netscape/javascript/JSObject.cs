// Stand-in for netscape.javascript.JSObject (the browser's script engine, not here): the page that hosts an applet is the
// AppletStub its host set, and it evaluates the applet's scripts itself.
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
