/*
 * Action listener that holds one Websigner and passes it, together with every action event it
 * receives, to Websigner.InvokeViewCertificateActionPerformed.
 */
using System;

namespace dalvilin.sign
{
	internal sealed class ViewCertificateActionListener : global::java.lang.Object, global::java.awt.@event.ActionListener
	{
		internal global::dalvilin.sign.Websigner websigner;
		
		internal ViewCertificateActionListener(global::dalvilin.sign.Websigner websigner)
		{
			this.websigner = websigner;
		}
		
		public  void actionPerformed(global::java.awt.@event.ActionEvent e)
		{
			global::dalvilin.sign.Websigner.InvokeViewCertificateActionPerformed(this.websigner, e);
		}
	}
}
