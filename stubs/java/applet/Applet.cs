// Stand-in for java.applet.Applet and AppletStub (Java class library); the host hands the page's parameters through the stub.
namespace java.applet
{
	public interface AppletStub { string getParameter(string name); }

	public class Applet : java.awt.Container
	{
		internal AppletStub stub;

		public Applet() : base(new java.awt.LP(), new java.awt.FlowLayout(1)) { }

		public virtual void init() { }

		public string getParameter(string name) { return stub == null ? null : stub.getParameter(name); }

		public void setStub(AppletStub stub) { this.stub = stub; }
	}
}
