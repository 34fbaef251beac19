// Stand-in for java.awt.event's listeners, adapters and events (Java class library).
namespace java.awt.@event
{
	public interface ActionListener { void actionPerformed(ActionEvent e); }

	public class ActionEvent : java.lang.Object
	{
		private readonly object src;
		private readonly string cmd;

		internal ActionEvent(object source, string command) { src = source; cmd = command; }

		public object getSource() { return src; }
		public string getActionCommand() { return cmd; }
	}

	/// <summary>
	/// Declares only windowClosing, unlike Java's WindowListener with seven methods, so
	/// implementers here need just this one.
	/// </summary>
	public interface WindowListener { void windowClosing(WindowEvent e); }

	public abstract class WindowAdapter : java.lang.Object, WindowListener
	{
		public virtual void windowClosing(WindowEvent e) { }
	}

	public class WindowEvent : java.lang.Object { internal WindowEvent() { } }

	/// <summary>
	/// Only three of Java's five MouseListener methods; mouseEntered and mouseExited are absent.
	/// </summary>
	public interface MouseListener
	{
		void mouseClicked(MouseEvent e);
		void mousePressed(MouseEvent e);
		void mouseReleased(MouseEvent e);
	}

	public abstract class MouseAdapter : java.lang.Object, MouseListener
	{
		public virtual void mouseClicked(MouseEvent e) { }
		public virtual void mousePressed(MouseEvent e) { }
		public virtual void mouseReleased(MouseEvent e) { }
	}

	public class MouseEvent : java.lang.Object { internal MouseEvent() { } }

	/// <summary>
	/// Only keyPressed; Java's KeyListener also has keyTyped and keyReleased.
	/// </summary>
	public interface KeyListener { void keyPressed(KeyEvent e); }

	public abstract class KeyAdapter : java.lang.Object, KeyListener
	{
		public virtual void keyPressed(KeyEvent e) { }
	}

	public class KeyEvent : java.lang.Object
	{
		public const int VK_ENTER = 10, VK_ESCAPE = 27;
		private readonly object src;
		private readonly int code;

		internal KeyEvent(object source, int keyCode) { src = source; code = keyCode; }

		public int getKeyCode() { return code; }
		public object getSource() { return src; }
	}

	// An ActionListener running a delegate, for the stand-ins' own buttons.
	internal sealed class Act : java.lang.Object, ActionListener
	{
		private readonly System.Action a;

		internal Act(System.Action a) { this.a = a; }

		public void actionPerformed(ActionEvent e) { a(); }
	}
}
