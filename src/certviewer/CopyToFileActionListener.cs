using System;

namespace dalvilin.certviewer
{
	/// <summary>
	/// Sends the "Copy to File" button's action to the CertViewer it was built with.
	/// </summary>
	internal sealed class CopyToFileActionListener : global::java.lang.Object, global::java.awt.@event.ActionListener
	{
		internal global::dalvilin.certviewer.CertViewer certViewer;

		internal CopyToFileActionListener(global::dalvilin.certviewer.CertViewer certViewer)
		{
			this.certViewer = certViewer;
		}

		public void actionPerformed(global::java.awt.@event.ActionEvent e)
		{
			this.certViewer.saveCert();
		}
	}
}
