/*
 * Exposes a signing workflow to page script. open stores the submit and cancel callback strings,
 * builds a WebsignerRequest from its arguments plus applet parameters, and creates a
 * WebsignerResponse pointing back at this applet. It then runs a WebsignerPrivilegedAction under
 * AccessController.doPrivileged. The result getters afterwards read whatever has been written into
 * that shared response, so they depend on open having run first, while submitURL and cancelURL
 * evaluate the stored callback strings in the page window. main drives the same path outside a
 * browser for a quick trial.
 */
using System;
using System.Runtime.Serialization;
using IKVM.Attributes;

namespace dalvilin
{
	[Serializable]
	public class WebsignerApplet : javax.swing.JApplet
	{
		//JAPPLET

		private String jsSubmit;
		/// <summary>
		/// Callback script strings evaluated verbatim by submitURL and cancelURL; both stay null
		/// until open stores them.
		/// </summary>
		private String jsCancel;
		/// <summary>
		/// Replaced on every open call, so each call's settings start from a new request.
		/// </summary>
		internal WebsignerRequest websignerRequest;
		/// <summary>
		/// Shared with the privileged action and read by every result getter below; null before the
		/// first open.
		/// </summary>
		internal WebsignerResponse websignerResponse;

		public virtual void open(String tbs, String action, String filePath, String panNumberParam, String submitURL, String cancelURL)
		{
			SimpleDateCheck();
			java.lang.System.@out.println("Applet Popup method started");
			jsSubmit = submitURL;
			jsCancel = cancelURL;

			// Boolean.parseBoolean yields true only for "true" in any letter case, so a missing
			// parameter (null) or any other text gives false.
			int checkValue = (java.lang.Boolean.parseBoolean(getParameter("enableExpiryCheck")))?1:0;   //enableexpirycheck
			String regexFilterIssuerName = getParameter("regexFilterIssuerName");
			String certificateType = getParameter("enableEncipherCheck");
			String appletCertificateClass = getParameter("certificateClass");

			websignerRequest = new WebsignerRequest(tbs, action, filePath, panNumberParam);
			websignerRequest.setEnableExpiryCheck((checkValue != 0));
			websignerRequest.setCertificateType(certificateType);
			websignerRequest.setEnableExpiryCheck((checkValue != 0));
			// A null, empty or whitespace-only filter is not passed on, leaving the request's
			// filter null.
			if (regexFilterIssuerName != null && java.lang.String.instancehelper_trim(regexFilterIssuerName).Length > 0)
			{
				websignerRequest.setRegexFilterIssuerName(regexFilterIssuerName);
			}
			websignerRequest.setCertificateClass(appletCertificateClass);

			websignerResponse = new WebsignerResponse(this);

			WebsignerPrivilegedAction websignerPrivilegedAction = new WebsignerPrivilegedAction(websignerRequest, websignerResponse);

			// doPrivileged runs the action's run synchronously, so its file read and window
			// creation are checked against this code's own permissions rather than those of the
			// calling script.
			java.security.AccessController.doPrivileged(websignerPrivilegedAction);

		}

		/// <summary>
		/// Each getter below returns the matching response field or null; calling any of them
		/// before open dereferences a null response.
		/// </summary>
		public virtual String getGeneratedSignature()
		{
			if (websignerResponse.getSignature() != null)
			{
				return websignerResponse.getSignature();
			}
			return null;
		}

		public virtual String getCommonNameOfSigner()
		{
			if (websignerResponse.getCommonName() != null)
			{
				return websignerResponse.getCommonName();
			}
			return null;
		}

		public virtual String getSerialNumber()
		{
			if (websignerResponse.getSerialNumber() != null)
			{
				return websignerResponse.getSerialNumber();
			}
			return null;
		}

		public virtual String getIssuerCommonName()
		{
			if (websignerResponse.getIssuerCommonName() != null)
			{
				return websignerResponse.getIssuerCommonName();
			}
			return null;
		}

		public virtual String getIssuedDate()
		{
			if (websignerResponse.getIssuedDate() != null)
			{
				return websignerResponse.getIssuedDate();
			}
			return null;
		}

		public virtual String getExpiryDate()
		{
			if (websignerResponse.getExpiryDate() != null)
			{
				return websignerResponse.getExpiryDate();
			}
			return null;
		}

		public virtual String getEmail()
		{
			if (websignerResponse.getEmail() != null)
			{
				return websignerResponse.getEmail();
			}
			return null;
		}

		public virtual String getCountry()
		{
			if (websignerResponse.getCountry() != null)
			{
				return websignerResponse.getCountry();
			}
			return null;
		}

		public virtual String getCertificateClass()
		{
			if (websignerResponse.getCertificateClass() != null)
			{
				return websignerResponse.getCertificateClass();
			}
			return null;
		}

		public virtual String getIPaddress()
		{
			if (websignerResponse.getIPaddress() != null)
			{
				return websignerResponse.getIPaddress();
			}
			return null;

		}

		public virtual String getMACaddress()
		{
			if (websignerResponse.getMACaddress() != null)
			{
				return websignerResponse.getMACaddress();
			}
			return null;
		}

		public virtual String getXML()
		{
			if (websignerResponse.getXMLdetails() != null)
			{
				return websignerResponse.getXMLdetails();
			}
			return null;
		}

		/// <summary>
		/// Returns true only when the current time is before a fixed cutoff parsed as
		/// day/month/year, and false otherwise, including when parsing throws.
		/// </summary>
		public virtual bool SimpleDateCheck()
		{
			try
			{
				java.util.Date dt1 = new java.util.Date();
				java.text.SimpleDateFormat s = new java.text.SimpleDateFormat("dd/MM/yyyy");
				String inputString = "30/11/2013";
				java.util.Date dt2 = s.parse(inputString);
				bool flag;
				if (dt1.before(dt2))
				{
					flag = true;
				}
				else flag = false;
				return flag;
			}
			catch (Exception)
			{
				java.lang.System.@out.println("Error in Date validation");
			}
			return false;
		}

		public static void main(String[] args)
		{
			WebsignerApplet applet = new WebsignerApplet();
			applet.init();
			// Sample call: action "sign" falls into run's pass-through branch, so the tbs text
			// reaches the request unchanged.
			applet.open("hello", "sign","", "AAAPZ0000Z","dalvilinSubmit()",  "dalvilinCancel()");

			try
			{
				// Waits ten seconds before printing whatever signature the response holds at that
				// moment, which may still be null.
				java.lang.Thread.sleep(10000L);
			}
			catch (java.lang.InterruptedException ex)
			{
				java.util.logging.Logger.getLogger(ikvm.@internal.ClassLiteral<WebsignerApplet>.Value.getName()).log(java.util.logging.Level.SEVERE, null, ex);
			}
			java.lang.System.@out.println(new java.lang.StringBuilder().append("Main result ").append(applet.getGeneratedSignature()).toString());
		}

		//WEBSIGNER APPLET
		public WebsignerApplet()
		{
			jsSubmit = null;
			jsCancel = null;
		}

		public override void init()
		{
            base.init();
			java.lang.System.@out.println("Init of Applet");

		}

		/// <summary>
		/// Evaluates the stored script in the page's window through JSObject; after open received
		/// "dalvilinSubmit()", this runs that call. A null or empty string does nothing.
		/// </summary>
		public virtual void submitURL()
		{
			if (jsSubmit == null || jsSubmit.Length <= 0)
			{
				return ;
			}

			netscape.javascript.JSObject.getWindow(this).eval(jsSubmit);
		}

		/// <summary>
		/// Same as submitURL, but for the cancel script stored by open.
		/// </summary>
		public virtual void cancelURL()
		{
			if (jsCancel == null || jsCancel.Length <= 0)
			{
				return ;
			}
			netscape.javascript.JSObject.getWindow(this).eval(jsCancel);
		}


		//Serialization stuff

		[HideFromJava]
		protected WebsignerApplet(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

	}


}
