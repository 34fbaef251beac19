// Stand-in for com.sun.java.swing.plaf.windows.WindowsLookAndFeel (Java class library); setting it changes nothing here.
namespace com.sun.java.swing.plaf.windows
{
	public class WindowsLookAndFeel : javax.swing.LookAndFeel { }
}
