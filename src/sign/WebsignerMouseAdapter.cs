/*
 * Mouse adapter that relays click, press and release events, each with the stored Websigner, to
 * the matching Websigner.InvokeTableWindowsMouse methods. All other mouse events keep
 * MouseAdapter's empty default handling.
 */
namespace dalvilin.sign
{
	internal sealed class WebsignerMouseAdapter : global::java.awt.@event.MouseAdapter
	{
		internal global::dalvilin.sign.Websigner websigner;
		
		internal WebsignerMouseAdapter(global::dalvilin.sign.Websigner websigner)
		{
			this.websigner = websigner;
		}
		
		public override  void mouseClicked(global::java.awt.@event.MouseEvent e)
		{
			global::dalvilin.sign.Websigner.InvokeTableWindowsMouseClicked(this.websigner, e);
		}
		
		public override  void mousePressed(global::java.awt.@event.MouseEvent e)
		{
			global::dalvilin.sign.Websigner.InvokeTableWindowsMousePressed(this.websigner, e);
		}
		
		public override  void mouseReleased(global::java.awt.@event.MouseEvent e)
		{
			global::dalvilin.sign.Websigner.InvokeTableWindowsMouseReleased(this.websigner, e);
		}
	}
}
