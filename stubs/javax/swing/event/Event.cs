// Stand-in for javax.swing.event.ChangeListener and ChangeEvent (Java class library).
namespace javax.swing.@event
{
	public interface ChangeListener { void stateChanged(ChangeEvent e); }

	public class ChangeEvent : java.lang.Object { internal ChangeEvent() { } }
}
