/*
 * Swing change listener that passes each ChangeEvent, along with the Websigner supplied at
 * construction, to Websigner.InvokeTabbedPaneStateChanged. It keeps no state beyond that
 * reference.
 */
using System;

namespace dalvilin.sign
{
	internal sealed class WebsignerChangeListener : global::java.lang.Object, global::javax.swing.@event.ChangeListener
	{
		internal global::dalvilin.sign.Websigner websigner;
		
		internal WebsignerChangeListener(global::dalvilin.sign.Websigner websigner)
		{
			this.websigner = websigner;

		}
		
		public  void stateChanged(global::javax.swing.@event.ChangeEvent e)
		{
			global::dalvilin.sign.Websigner.InvokeTabbedPaneStateChanged(this.websigner, e);

		}
	}
}
