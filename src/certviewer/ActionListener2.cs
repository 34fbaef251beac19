using System;

namespace dalvilin.certviewer
{
	/// <summary>
	/// Sends the "Copy to File" button's action to the CertViewer it was built with.
	/// </summary>
	internal sealed class ActionListener2 : global::java.lang.Object, global::java.awt.@event.ActionListener
	{
		internal global::dalvilin.certviewer.CertViewer certViewer;

		internal ActionListener2(global::dalvilin.certviewer.CertViewer certViewer)
		{
			this.certViewer = certViewer;
		}

		public void actionPerformed(global::java.awt.@event.ActionEvent e)
		{
			this.certViewer.saveCert();
		}
	}
}
