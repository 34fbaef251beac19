/*
 * Collects the outcome of a signing call as plain strings: the signature, certificate details,
 * ipaddress, macaddress and an XML string, each with a getter and setter. One instance is shared
 * between the applet, which reads it back through its own getters, and the Websigner it is handed
 * to. It also holds the applet, so whoever has the response can call submitURL or cancelURL.
 */
using System;

namespace dalvilin
{
	public class WebsignerResponse : java.lang.Object
	{
		/// <summary>
		/// Back-reference set once by the constructor and exposed through getApplet.
		/// </summary>
		internal WebsignerApplet applet;
		internal String signature;
		internal String commonName;
		internal String serialNumber;
		/// <summary>
		/// Has a getter here, but the applet offers no getter that reads it.
		/// </summary>
		internal String subjectDN;
		internal String expiryDate;
		internal String issuerCommonName;
		internal String issuedDate;
		internal String country;
		internal String email;
		internal String certificateClass;
		internal String ipaddress;
		internal String macaddress;
		/// <summary>
		/// Returned by getXMLdetails, which the applet exposes as getXML.
		/// </summary>
		internal String certificatexml;

		public WebsignerResponse(WebsignerApplet applet)
		{
			this.applet = applet;
		}

		/// <summary>
		/// Every field starts null, so each getter returns null until its setter has run.
		/// </summary>
		public virtual String getSignature()
		{
			return signature;
		}

		public virtual void setCommonName(String commonName)
		{
			this.commonName = commonName;
		}

		public virtual void setSerialNumber(String serialNumber)
		{
			this.serialNumber = serialNumber;
		}

		public virtual void setIssuerCommonName(String issuerCommonName)
		{
			this.issuerCommonName = issuerCommonName;
		}

		public virtual void setSubjectDN(String subjectDN)
		{
			this.subjectDN = subjectDN;
		}

		public virtual void setIssuedDate(String issuedDate)
		{
			this.issuedDate = issuedDate;
		}

		public virtual void setExpiryDate(String expiryDate)
		{
			this.expiryDate = expiryDate;
		}

		public virtual void setEmail(String email)
		{
			this.email = email;
		}

		public virtual void setCertificateClass(String certificateClass)
		{
			this.certificateClass = certificateClass;
		}

		public virtual void setSignature(String signature)
		{
			this.signature = signature;
		}

		public virtual WebsignerApplet getApplet()
		{
			return applet;
		}

		public virtual void setIPaddress(String data)
		{
			ipaddress = data;
		}

		public virtual void setMACaddress(String data)
		{
			macaddress = data;
		}

		public virtual void setXMLdetails(String data)
		{
			certificatexml = data;
		}


		public virtual String getCommonName()
		{
			return commonName;
		}

		public virtual String getSerialNumber()
		{
			return serialNumber;
		}

		public virtual String getIssuerCommonName()
		{
			return issuerCommonName;
		}

		public virtual String getIssuedDate()
		{
			return issuedDate;
		}

		public virtual String getExpiryDate()
		{
			return expiryDate;
		}

		public virtual String getEmail()
		{
			return email;
		}

		public virtual String getCountry()
		{
			return country;
		}

		public virtual String getCertificateClass()
		{
			return certificateClass;
		}

		public virtual String getIPaddress()
		{
			return ipaddress;
		}

		public virtual String getMACaddress()
		{
			return macaddress;
		}

		public virtual String getXMLdetails()
		{
			return certificatexml;
		}


		public virtual void setCountry(String country)
		{
			this.country = country;
		}

		public virtual String getSubjectDN()
		{
			return subjectDN;
		}
	}


}
