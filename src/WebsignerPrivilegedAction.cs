/*
 * Runs one signing request inside a privileged block. run disposes any window left from an earlier
 * call, converts the request's to-be-signed data to hex according to the action, rebuilds the
 * request with that value, and opens a new Websigner bound to the shared response. The Websigner
 * lives in a static field, so all instances share it.
 */
using dalvilin.sign;
using System;
using IKVM.Attributes;

namespace dalvilin
{
	[Implements(new String[] {"java.security.PrivilegedAction"})]
	public class WebsignerPrivilegedAction : java.lang.Object, java.security.PrivilegedAction
	{
		// Static so a later run, even on another instance, can dispose the previous window before
		// creating a new one.
		private static Websigner websigner;
		internal WebsignerRequest websignerRequest;
		internal WebsignerResponse websignerResponse;

		public WebsignerPrivilegedAction(WebsignerRequest websignerRequest, WebsignerResponse websignerResponse)
		{
			this.websignerRequest = websignerRequest;
			this.websignerResponse = websignerResponse;
		}

		public virtual object run()
		{
			if (websigner != null)
			{
				java.lang.System.@out.println("websigner is not null.. disposing");
				websigner.dispose();
				websigner = null;
			}
			try
			{
				String tbsStr = websignerRequest.getTbs();
				String action = websignerRequest.getAction();
				String filePath = websignerRequest.getFilePath();
				String panNumber = websignerRequest.getPanNumberParam();
				int enableExpiryCheck = ((websignerRequest.isEnableExpiryCheck()) ? 1 : 0);
				String certificateType = websignerRequest.getCertificateType();
				String certificateClass = websignerRequest.getCertificateClass();
				String regexFilterIssuerName = websignerRequest.getRegexFilterIssuerName();

				java.lang.System.@out.println(new java.lang.StringBuilder().append(action).append("TBS::[").append(tbsStr).append("]").append(filePath).toString());

				String tbsStrHex = null;
				// For "fsign" the file's raw bytes become hex, but only when the path contains a
				// slash or backslash; otherwise tbsStrHex stays null.
				if (action != null && java.lang.String.instancehelper_equalsIgnoreCase(action, "fsign")) 
				{
					if (filePath.Contains(":/") || filePath.Contains(":\\") || filePath.Contains("/") || filePath.Contains("\\"))
					{
						java.io.FileInputStream fis = new java.io.FileInputStream(filePath);
						// The buffer is sized from available() and filled by a single read call.
						byte[] data = new byte[fis.available()];
						fis.read(data);
						fis.close();
						java.lang.System.@out.println("pkcs7bytes <--> " + data.Length);										
						tbsStrHex = org.apache.commons.codec.binary.Hex.encodeHexString(data);
					}
				}
				else if(java.lang.String.instancehelper_equalsIgnoreCase(action, "fdata"))
				{
					// For "fdata" the text is encoded with the platform default charset and
					// hex-encoded, e.g. "hi" becomes "6869".
					tbsStrHex = org.apache.commons.codec.binary.Hex.encodeHexString(java.lang.String.instancehelper_getBytes(tbsStr));
				}
				else 
				{
					// Any other action passes tbs through exactly as given.
					tbsStrHex = tbsStr;
				}              
	
				// Replaces the field with a fresh request carrying the converted data; every other
				// setting is copied across.
				websignerRequest = new WebsignerRequest(tbsStrHex, action, filePath, panNumber);
				websignerRequest.setEnableExpiryCheck((enableExpiryCheck != 0));
				websignerRequest.setCertificateType(certificateType);
				websignerRequest.setCertificateClass(certificateClass);
				websignerRequest.setRegexFilterIssuerName(regexFilterIssuerName);

				Websigner.Reset();
				websigner = new Websigner(websignerRequest, websignerResponse);
				websigner.setVisible(true);

			}
			catch (System.Exception ex)
			{
				// Failures are only printed; run then returns whatever websigner holds, null if it
				// was never assigned.
				java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
			return websigner;
		}
	}


}
