namespace dalvilin.certviewer
{
	/// <summary>
	/// Ends the program when the viewer that CertViewer.main opens is closed.
	/// </summary>
	internal sealed class ExitOnCloseWindowAdapter : global::java.awt.@event.WindowAdapter
	{
		public override void windowClosing(global::java.awt.@event.WindowEvent e)
		{
			global::java.lang.System.exit(0);
		}
	}
}
