using System;

namespace dalvilin.sign
{
	/// <summary>
	/// Sends the PKCS#12 browse button action to the Websigner it was built with.
	/// </summary>
	internal sealed class BrowseP12ActionListener : global::java.lang.Object, global::java.awt.@event.ActionListener
	{
		internal global::dalvilin.sign.Websigner websigner;
		
		internal BrowseP12ActionListener(global::dalvilin.sign.Websigner websigner)
		{
			this.websigner = websigner;
		}
		
		public  void actionPerformed(global::java.awt.@event.ActionEvent e)
		{
			global::dalvilin.sign.Websigner.InvokeJButtonBrowseP12ActionPerformed(this.websigner, e);
		}
	}
}
