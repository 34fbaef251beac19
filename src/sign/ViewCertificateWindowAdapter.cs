/*
 * When a window it listens to is closing, hides the certViewer of the Websigner it was constructed
 * with.
 */
namespace dalvilin.sign
{
	internal sealed class ViewCertificateWindowAdapter : global::java.awt.@event.WindowAdapter
	{
		internal global::dalvilin.sign.Websigner websigner;
		
		internal ViewCertificateWindowAdapter(global::dalvilin.sign.Websigner websigner)
		{
			this.websigner = websigner;
		}
		
		public override  void windowClosing(global::java.awt.@event.WindowEvent e)
		{
			this.websigner.certViewer.setVisible(false);
		}
	}
}
