/*
 * Builds a certificate table from a Java KeyStore. Each key entry with an X.509 certificate
 * becomes a row of subject CN, issuer CN, serial number and expiry date. The entry is kept only if
 * it passes the expiry, issuer-regex and key-usage filters. The five-argument overload adds an
 * assurance level filter, read from the first certificate policy or derived from the issuer CN.
 * Both overloads pad the table to at least six rows and return it in a TableEntriesBean with an
 * alias list that lines up with the rows. Two helpers build a one-cell message table and load an
 * image icon through the class loader.
 */
using System;
using System.Linq;
using System.Text;

namespace dalvilin.sign
{
	public class Util : global::java.lang.Object
	{
		/// <summary>
		/// Created on the first call to getCallerId and reused afterwards; getImageIcon passes it
		/// to getClassLoader.
		/// </summary>
		private static global::ikvm.@internal.CallerID callerId;

		/// <summary>
		/// A null regexFilterIssuerName turns off issuer filtering. A certificateType of "ENC" or
		/// "DSC" (any case) filters on key usage. Any other value, including null, keeps every
		/// certificate that passes the remaining checks.
		/// </summary>
		public static global::dalvilin.sign.TableEntriesBean getTableEntries(global::java.security.KeyStore keystore, bool enableExpiryCheck, string regexFilterIssuerName, string certificateType)
		{
			// The bool is carried as a 0/1 flag; 1 makes checkValidity run on each certificate
			// before the filters are applied.
			int checkExpiry = 0;

            if (enableExpiryCheck)
            {
                checkExpiry = 1;
            }

			// Stays null when keystore.aliases() returns null, so the bean then gets a null alias
			// list alongside an empty, padded table.
			global::java.util.ArrayList aliases = null;

			global::java.util.Enumeration aliasEnumeration = keystore.aliases();
			
			global::dalvilin.sign.ReadOnlyTableModel model = new global::dalvilin.sign.ReadOnlyTableModel();

			// The column order here must match the order in which values are added to each row
			// below: subject CN, issuer CN, serial, expiry.
			global::java.util.ArrayList headingList = new global::java.util.ArrayList();

			headingList.add("Common Name");
			 
			headingList.add("Issuer Name");

			headingList.add("Serial No");

			headingList.add("Expiry Date");

			global::java.util.Iterator iterator = headingList.iterator();

			while (iterator.hasNext() )
			{
				 
				string heading = (string) iterator.next();

                model.addColumn(heading);
			}

			if (aliasEnumeration != null)
			{
				aliases = new global::java.util.ArrayList();

				while (aliasEnumeration.hasMoreElements())
				{
					// Diagnostic output goes to stdout for every alias, including ones later
					// filtered out.
					global::java.lang.System.@out.println("in side loop...");

					string alias = (string) aliasEnumeration.nextElement();
					 
					global::java.lang.System.@out.println((new global::java.lang.StringBuilder()).append("aliases---").append(alias).toString());
					global::java.lang.System.@out.println((new global::java.lang.StringBuilder()).append("is key entry").append(alias).append("\t").append(keystore.isKeyEntry(alias)).toString());

                    // Only key entries are listed; other entry types are skipped, as is a key
                    // entry whose certificate is null.
                    if (keystore.isKeyEntry(alias))
				    {

                        global::java.security.cert.X509Certificate cert = (global::java.security.cert.X509Certificate) keystore.getCertificate(alias);

					    if(cert == null)
					    {
						    continue;
					    }

                        // The row is filled before any filter runs and is simply discarded if the
                        // certificate is filtered out.
                        global::java.util.ArrayList row = new global::java.util.ArrayList();
					
					    global::dalvilin.sign.X500Parser subjectParser = new global::dalvilin.sign.X500Parser(cert.getSubjectX500Principal() );

					    string subjectCN = subjectParser.getCN();

					    row.add(subjectCN);

					    global::dalvilin.sign.X500Parser issuerParser = new global::dalvilin.sign.X500Parser(cert.getIssuerX500Principal() );
					
					    string issuerCN = issuerParser.getCN();

					    row.add(issuerCN);

					    row.add(cert.getSerialNumber().toString());
					    // Expiry is the notAfter date formatted as day-month-year with dashes.
					    row.add(new global::java.text.SimpleDateFormat("dd-MM-yyyy").format(cert.getNotAfter()));

					    // checkValidity throws for an expired or not-yet-valid certificate, which
					    // jumps to the catch blocks below. Such an alias is logged and left out of
					    // both the model and the alias list.
					    try
					    {

						    if(checkExpiry == 1)
						    {
							    cert.checkValidity( new global::java.util.Date());
						    }

						    // Passes when no regex is given or when the whole issuer CN matches
						    // it, since String.matches requires a full match. For example, regex
						    // "Class 3.*" keeps issuer CN "Class 3 CA" but not "My Class 3 CA".
						    if( !( (regexFilterIssuerName != null) && !global::java.lang.String.instancehelper_matches(issuerCN, regexFilterIssuerName) ) )
						    {
							    // ENC keeps certificates whose key usage allows key encipherment
							    // (index 2) or data encipherment (index 3), following the X.509
							    // KeyUsage bit order.
							    if( (certificateType != null) && global::java.lang.String.instancehelper_equalsIgnoreCase(certificateType, "ENC") )
							    {
								    // getKeyUsage returns null when the certificate has no key
								    // usage extension; such a certificate is not listed.
								    bool[] keyUsage = cert.getKeyUsage();

								    if(keyUsage != null && (keyUsage[2] || keyUsage[3]))
								    {
                                        // Each alias is added together with its row, so alias i
                                        // belongs to table row i; padding rows added later have no
                                        // alias.
                                        aliases.add(alias);
									    model.addRow(row.toArray());
								    }
							    }
							    else if ((certificateType != null) && global::java.lang.String.instancehelper_equalsIgnoreCase(certificateType, "DSC") )
							    {

								    bool[] keyUsage = cert.getKeyUsage();

								    // DSC keeps certificates whose key usage allows digital
								    // signature (index 0) or non-repudiation (index 1).
								    if(keyUsage != null && (keyUsage[0] || keyUsage[1]))
								    {
                                        aliases.add(alias);
									    model.addRow( row.toArray() );
								    }
							    }
							    else
							    {
                                    aliases.add(alias);

								    model.addRow(row.toArray() );
							    }
						    }
					    }
					    catch(global::java.security.cert.CertificateExpiredException)
					    {
						    global::java.lang.System.@out.println((new global::java.lang.StringBuilder()).append("Certificate Expired :: alias is ").append(alias).toString());
					    }
					    catch(global::java.security.cert.CertificateNotYetValidException)
					    {
						    global::java.lang.System.@out.println((new global::java.lang.StringBuilder()).append("Certificate is not yet valid :: alias is ").append(alias).toString());
					    }
				    }
			    }
			}
			
			global::dalvilin.sign.TableEntriesBean tableEntriesBean   = new global::dalvilin.sign.TableEntriesBean();
			
			int size = 6;

			int rows;

			// Pads with empty rows so the table shows at least six lines. For example, two
			// matching certificates get four blank rows of four null cells each, while eight
			// matches get none.
			if((rows = model.getRowCount()) < size)
			{
				for(int j = rows; j < size; j++)
				{
					model.addRow(new string[model.getColumnCount()]);

				}
			}
			
			tableEntriesBean.setTableModel(model);

			tableEntriesBean.setAliases(aliases);

			return tableEntriesBean;
		}
		
		/// <summary>
		/// Lists certificates the same way as the four-argument overload, plus an assurance level
		/// filter. The filter applies only when certificateType is neither ENC nor DSC, and an
		/// assuranceLevel of "0" disables it.
		/// </summary>
		internal static global::dalvilin.sign.TableEntriesBean getTableEntries(global::java.security.KeyStore keystore, bool enableExpiryCheck, string regexFilterIssuerName, string certificateType, string assuranceLevel)
		{
			int checkExpiry = 0;


		    if (enableExpiryCheck)
            {
                checkExpiry = 1;
            }
            global::java.util.ArrayList aliases = null;

			global::java.util.Enumeration aliasEnumeration = keystore.aliases();
			
			global::dalvilin.sign.ReadOnlyAliasTableModel model = new global::dalvilin.sign.ReadOnlyAliasTableModel();

			global::java.util.ArrayList headingList = new global::java.util.ArrayList();

			headingList.add("Common Name");

			headingList.add("Issuer Name");
			 
			headingList.add("Serial No");

			headingList.add("Expiry Date");

			global::java.util.Iterator iterator = headingList.iterator();

			while (iterator.hasNext() )
			{

				string heading = (string) iterator.next();

                model.addColumn(heading);
			}

			if (aliasEnumeration != null)
			{
				aliases = new global::java.util.ArrayList();

				while (aliasEnumeration.hasMoreElements())
				{
					string alias = (string) aliasEnumeration.nextElement();

                    if(keystore.isKeyEntry(alias))
					{
                        global::java.security.cert.X509Certificate cert = (global::java.security.cert.X509Certificate)keystore.getCertificate(alias);
						if(cert == null)
						{
							continue;
						}

						global::java.util.ArrayList row = new global::java.util.ArrayList();
					
						global::dalvilin.sign.X500Parser subjectParser = new global::dalvilin.sign.X500Parser(cert.getSubjectX500Principal());
					
						string subjectCN = subjectParser.getCN();

						row.add(subjectCN);
					
						global::dalvilin.sign.X500Parser issuerParser = new global::dalvilin.sign.X500Parser(cert.getIssuerX500Principal());
					
						string issuerCN = issuerParser.getCN();
					
						row.add(issuerCN);

						row.add(cert.getSerialNumber().toString());
					
						row.add(new global::java.text.SimpleDateFormat("dd-MM-yyyy").format(cert.getNotAfter()));

						// Stays null when the policy cannot be parsed or its last OID character is
						// not 1, 2 or 3. A null level keeps the certificate out whenever a level
						// filter is active.
						string certAssuranceLevel = null;
						
						// getExtensionValue returns the extension wrapped in a DER OCTET STRING.
						// That wrapper is unwrapped once, and its contents are parsed again to
						// reach the CertificatePolicies sequence.
						var policyExtensionByte = cert.getExtensionValue(org.bouncycastle.asn1.x509.X509Extensions.CertificatePolicies.getId());
						if (policyExtensionByte != null)
						{

							try
							{
								var octetString = (org.bouncycastle.asn1.DEROctetString) new org.bouncycastle.asn1.ASN1InputStream(new global::java.io.ByteArrayInputStream(policyExtensionByte)).readObject();

                                org.bouncycastle.asn1.ASN1Sequence policies = (org.bouncycastle.asn1.ASN1Sequence) new org.bouncycastle.asn1.ASN1InputStream(new global::java.io.ByteArrayInputStream(octetString.getOctets())).readObject();
								int i = 0;

                                if (policies.size() < i + 1)
                                {
                                    global::java.lang.System.@out.println("NULL AGAIN");
                                }

                                // Only the first PolicyInformation in the sequence is read; later
                                // policies do not affect the level.
                                org.bouncycastle.asn1.x509.PolicyInformation policyInformation = new org.bouncycastle.asn1.x509.PolicyInformation((org.bouncycastle.asn1.ASN1Sequence)policies.getObjectAt(i));
								string id = policyInformation.getPolicyIdentifier().getId();
                                global::java.lang.System.@out.println((new global::java.lang.StringBuilder()).append("id::").append(id).toString());
                                // The level is the last character of the policy OID, so an id
                                // ending in ".2" gives "2"; other final digits leave no level.
                                string lastDigit = id.Substring(id.Length - 1);
                                if(lastDigit.Equals("1"))
                                {
                                    certAssuranceLevel = "1";
                                }
                                if (lastDigit.Equals("2"))
                                {
                                    certAssuranceLevel = "2";
                                }
                                if (lastDigit.Equals("3"))
                                {
                                    certAssuranceLevel = "3";
                                }
                            }
                            catch (global::java.io.IOException e)
                            {
                                // A parse failure is printed, and the certificate continues
                                // through the filters with no level.
                                e.printStackTrace();
							}
						}
						else
						{
                            // Without a policy extension the level comes from the issuer CN;
                            // "Class II" contains "Class I" and "Class III" contains "Class II",
                            // so the extra Contains checks stop a higher class matching a lower one.
                            if (issuerCN.Contains("Class 1") || (issuerCN.Contains("Class I") && !issuerCN.Contains("Class II")))
							{
								certAssuranceLevel = "1";
							}
							else if (issuerCN.Contains("Class 2") || (issuerCN.Contains("Class II") && !issuerCN.Contains("Class III")))
							{
								certAssuranceLevel = "2";
							}
							else if (issuerCN.Contains("Class 3") || issuerCN.Contains("Class III"))
							{
								certAssuranceLevel = "3";
							}
							else
							{
								// An issuer CN that names no class is treated as level 3.
								certAssuranceLevel = "3";
							}
						}
						try
						{
							if (checkExpiry == 1)
							{
								cert.checkValidity(new global::java.util.Date());
							}

							// As in the first overload, only issuers whose CN matches the filter are kept.
							if ((regexFilterIssuerName != null) && !global::java.lang.String.instancehelper_matches(issuerCN, regexFilterIssuerName))
							{
							}
							else if ((certificateType != null) && global::java.lang.String.instancehelper_equalsIgnoreCase(certificateType, "ENC"))
							{
								bool[] keyUsage = cert.getKeyUsage();

								if (keyUsage != null && (keyUsage[2] || keyUsage[3]))
								{
									aliases.add(alias);

									model.addRow(row.toArray());
								}
							}
							else if ((certificateType != null) && global::java.lang.String.instancehelper_equalsIgnoreCase(certificateType, "DSC"))
							{

								bool[] keyUsage = cert.getKeyUsage();

								if (keyUsage != null && (keyUsage[0] || keyUsage[1]))
								{
									aliases.add(alias);

									model.addRow(row.toArray());
								}
							}
						    else
						    {
                                // A level other than "0" is used as a regex that must match the
                                // whole computed level, so assuranceLevel "2" keeps only
                                // certificates at level 2.
                                if (!assuranceLevel.Equals("0"))
                                {
                                    if (certAssuranceLevel != null && global::java.lang.String.instancehelper_matches(certAssuranceLevel, assuranceLevel))
                                    {
                                        aliases.add(alias);
                                        model.addRow(row.toArray());
                                    }
                                }
						        else
						        {
						            aliases.add(alias);

						            model.addRow(row.toArray());
						        }
						    }
						}
						catch(global::java.security.cert.CertificateExpiredException)
						{
							global::java.lang.System.@out.println((new global::java.lang.StringBuilder()).append("Certificate Expired :: alias is ").append(alias).toString());
						}
						catch(global::java.security.cert.CertificateNotYetValidException)
						{
							global::java.lang.System.@out.println((new global::java.lang.StringBuilder()).append("Certificate is not yet valid :: alias is ").append(alias).toString());
						}
					}
				}
			}
			
			global::dalvilin.sign.TableEntriesBean tableEntriesBean   = new global::dalvilin.sign.TableEntriesBean();
			
			int size = 6;

			int rows;

			// Padded to six rows as in the first overload, so the aliases again cover only the
			// leading rows.
			if((rows = model.getRowCount()) < size)
			{
				for(int j = rows; j < size; j++)
				{
					model.addRow(new string[model.getColumnCount()]);

				}
			}
			
			tableEntriesBean.setTableModel(model);

			tableEntriesBean.setAliases(aliases);

			return tableEntriesBean;
		}
		
		public Util()
		{
		}
		
		/// <summary>
		/// Builds a one-column, one-row table whose header is messageTitle and whose only cell is
		/// message.
		/// </summary>
		public static global::javax.swing.table.TableModel getMessageDefaultTableModel(string messageTitle, string message)
		{
			return new global::javax.swing.table.DefaultTableModel(new string[][]
			{
				new string[] {message}
			}, new string[] {messageTitle});
		}
		
		/// <summary>
		/// Looks up filename as a resource of Util's class loader. A missing resource is reported
		/// on stderr and yields null, so callers must check the result before using the icon.
		/// </summary>
		public static global::javax.swing.ImageIcon getImageIcon(string filename, string description)
		{
			global::java.net.URL imageUrl = global::ikvm.@internal.ClassLiteral<global::dalvilin.sign.Util>.Value.getClassLoader(global::dalvilin.sign.Util.getCallerId()).getResource(filename);
			if (imageUrl == null)
			{
				global::java.lang.System.err.println((new global::java.lang.StringBuilder()).append("Util getImage : resource not found:").append(filename).toString());
				return null;
			}
			else
			{
				return new global::javax.swing.ImageIcon(imageUrl, description);
			}
		}
		
		/// <summary>
		/// Creates the caller identity on the first call and returns the same cached instance on
		/// later calls.
		/// </summary>
		private static global::ikvm.@internal.CallerID getCallerId()
		{
			if (global::dalvilin.sign.Util.callerId == null)
				global::dalvilin.sign.Util.callerId = new global::dalvilin.sign.Util.CallerIdentityImpl();
			return global::dalvilin.sign.Util.callerId;
		}
		
		private sealed class CallerIdentityImpl : global::ikvm.@internal.CallerID
		{
			internal CallerIdentityImpl()
			{
			}
		}
	}
}
