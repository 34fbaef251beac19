/*
 * Carries the inputs for one signing call: tbs, action, filePath and panNumberParam fixed by the
 * constructor, plus expiry, certificate type, class and issuer-filter settings applied through
 * setters. Both the applet and the privileged action build one and fill its settings field by
 * field, so a setting left unset stays at its default.
 */
using System;

namespace dalvilin
{
	public class WebsignerRequest : java.lang.Object
	{
		internal String tbs;
		internal String action;
		internal String filePath;
		/// <summary>
		/// False until setEnableExpiryCheck is called.
		/// </summary>
		internal bool enableExpiryCheck;
		/// <summary>
		/// Null unless set; the applet sets it only for non-blank input, while the privileged
		/// action copies whatever value it finds.
		/// </summary>
		internal String regexFilterIssuerName;
		internal String certificateType;
		internal String panNumberParam;
		internal String certificateClass;

		public WebsignerRequest(String tbs, String action, String filePath, String panNumberParam)
		{
			this.tbs = tbs;
			this.action = action;
			this.filePath = filePath;
			this.panNumberParam = panNumberParam;
		}

		public virtual String getTbs()
		{
			return tbs;
		}

		public virtual String getAction()
		{
			return action;
		}

		public virtual String getFilePath()
		{
			return filePath;
		}

		public virtual String getPanNumberParam()
		{
			return panNumberParam;
		}

		public virtual String getCertificateType()
		{
			return certificateType;
		}

		public virtual String getCertificateClass()
		{
			return certificateClass;
		}

		public virtual bool isEnableExpiryCheck()
		{
			return enableExpiryCheck;
		}

		public virtual String getRegexFilterIssuerName()
		{
			return regexFilterIssuerName;
		}

		public virtual void setEnableExpiryCheck(bool enableExpiryCheck)
		{
			// Round-trips the flag through an int; the stored value always equals the argument.
			int num = ((enableExpiryCheck) ? 1 : 0);
			this.enableExpiryCheck = num != 0;
		}

		public virtual void setCertificateType(String certificateType)
		{
			this.certificateType = certificateType;
		}

		public virtual void setRegexFilterIssuerName(String regexFilterIssuerName)
		{
			this.regexFilterIssuerName = regexFilterIssuerName;
		}

		public virtual void setCertificateClass(String certificateClass)
		{
			this.certificateClass = certificateClass;
		}

		public virtual void setFilePath(String filePath)
		{
			this.filePath = filePath;
		}

		public virtual void setAction(String action)
		{
			this.action = action;
		}

		public virtual void setPanNumberParam(String panNumberParam)
		{
			this.panNumberParam = panNumberParam;
		}
	}


}
