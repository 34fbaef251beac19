/*
 * Forwards each action event, with the Websigner given at construction, to
 * Websigner.InvokeJButtonSignActionPerformed, and holds no other state or logic.
 */
using System;

namespace dalvilin.sign
{
	internal sealed class SignActionListener : global::java.lang.Object, global::java.awt.@event.ActionListener
	{
		internal global::dalvilin.sign.Websigner websigner;
		
		internal SignActionListener(global::dalvilin.sign.Websigner websigner)
		{
			this.websigner = websigner;
		}
		
		public  void actionPerformed(global::java.awt.@event.ActionEvent e)
		{
			global::dalvilin.sign.Websigner.InvokeJButtonSignActionPerformed(this.websigner, e);
		}
	}
}
