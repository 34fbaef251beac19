/*
 * Shows a signing window with the content to be signed, lets the user pick a certificate from the
 * Windows certificate store or from a PKCS#12 file, and returns a signature plus certificate
 * details to the caller. The constructor reads the request and sets the Sign button caption and
 * the displayed text from the action. On Windows it also fills the Windows tab; on other systems
 * only the PKCS#12 tab can be used. Sign and View Certificate both find the chosen certificate
 * through the store behind the visible tab and the selected table row. A successful sign fills the
 * shared WebsignerResponse with certificate fields, the host IP and MAC addresses, an XML summary
 * and the signature, then asks the applet to submit. Cancel asks the applet to cancel.
 */
using System;
using IKVM.Runtime;
using dalvilin.certviewer;
using java.awt;
using java.awt.@event;
using java.io;
using java.net;
using java.text;
using java.util;
using java.util.logging;
using javax.swing;
using javax.swing.@event;
using org.apache.commons.codec.binary;
using org.bouncycastle.asn1;
using org.bouncycastle.asn1.x509;
using GroupLayout = org.jdesktop.layout.GroupLayout;
using LayoutStyle = org.jdesktop.layout.LayoutStyle;
using StringBuilder = java.lang.StringBuilder;
using X509Certificate = java.security.cert.X509Certificate;

namespace dalvilin.sign
{
    [Serializable]
    public class Websigner : JFrame
    {
        /// <summary>
        /// Raw text from the request. For "fdata" it holds hex that is decoded only for display;
        /// the undecoded value is what goes to PKCS7Generator.
        /// </summary>
        private string toBeSignedData;
        /// <summary>
        /// Set only when PKCS7Generator returns in the sign handler. If it is null or empty, the
        /// user sees "Signature Cancelled/Failed" and nothing is submitted.
        /// </summary>
        private string pkcs7Base64Encoded;
        private string panNumberParam;
        private WebsignerRequest websignerRequest;
        private WebsignerResponse websignerResponse;
        /// <summary>
        /// Replaced by a new instance on every password attempt in updateJTableP12. It stays null
        /// until a PKCS#12 file has been browsed, which makes getShownStore return null for that
        /// tab.
        /// </summary>
        private P12Store p12Store;
        /// <summary>
        /// Created only on Windows. On other systems it stays null and the Windows tab is disabled.
        /// </summary>
        private WindowsStore windowsStore;
        private string action;
        internal CertViewer certViewer;
        internal string certificateType;
        /// <summary>
        /// True for text actions and false for "fsign" and "fdata". It is passed unchanged to
        /// PKCS7Generator together with toBeSignedData.
        /// </summary>
        private bool textOrFile;
        internal string filePath;
        private JButton jButtonCancel;
        private JButton jButtonSign;
        private JLabel jLabelPoweredBy;
        private JLabel jLabelBanner;
        private JLabel jLabelTBS;
        private JLayeredPane jLayeredPaneWindows;
        private JScrollPane jScrollPaneWindows;
        private JScrollPane jScrollPaneTBS;
        private JTabbedPane jTabbedPane;
        private JTable jTableWindows;
        private JTextArea jTextAreaTBS;
        private JButton viewCertificate;
        private JLayeredPane jLayeredPaneP12;
        private JScrollPane jScrollPaneP12;
        private JTable jTableP12;
        private JButton jButtonBrowseP12;
        /// <summary>
        /// Created on first use by GetCallerId and cleared by Reset.
        /// </summary>
        private static ikvm.@internal.CallerID callerId;

        /// <summary>
        /// Reads all its settings from the request at the start, so the request must not be null.
        /// The look and feel is set before initComponents so that the components are created with
        /// it.
        /// </summary>
        public Websigner(WebsignerRequest request, WebsignerResponse response)
            : base("Web Signer")
        {
            action = null;
            certViewer = null;
            certificateType = null;
            textOrFile = true;
            filePath = null;
            websignerRequest = request;
            websignerResponse = response;
            toBeSignedData = request.getTbs();
            action = request.getAction();
            filePath = request.getFilePath();
            panNumberParam = request.getPanNumberParam();
            java.lang.System.@out.println(new StringBuilder().append("TBS::").append(toBeSignedData).toString());
            certificateType = request.getCertificateType();
            // The same os.name test decides both the look and feel and whether the Windows store
            // is loaded.
            string osName = java.lang.System.getProperty("os.name");
            if (java.lang.String.instancehelper_startsWith(osName, "Windows"))
            {
                try
                {
                    javax.swing.UIManager.setLookAndFeel(new com.sun.java.swing.plaf.windows.WindowsLookAndFeel());
                }
                catch (javax.swing.UnsupportedLookAndFeelException ex)
                {
                    // A failure to switch look and feel is only logged, and the window still opens
                    // with the default one.
                    Logger.getLogger(ikvm.@internal.ClassLiteral<Websigner>.Value.getName()).log(Level.SEVERE, null, ex);
                }
            }
            initComponents();
            // The icon is looked up through Util's class loader; if the resource is missing, the
            // default frame icon stays.
            URL iconUrl = ikvm.@internal.ClassLiteral<Util>.Value.getClassLoader(GetCallerId()).getResource("images/e_icon.png");
            if (iconUrl != null)
                setIconImage(Toolkit.getDefaultToolkit().getImage(iconUrl));
            // The action decides the button label and what the text area shows, and every branch
            // makes the area read-only. Any action not named here falls through to the plain
            // "Sign" branch.
            if (java.lang.String.instancehelper_equals(action, "register"))
            {
                jButtonSign.setText("Register");
                jTextAreaTBS.setText(toBeSignedData);
                jTextAreaTBS.setEditable(false);
            }
            else if (java.lang.String.instancehelper_equals(action, "authenticate"))
            {
                jButtonSign.setText("Authenticate");
                jTextAreaTBS.setText(toBeSignedData);
                jTextAreaTBS.setEditable(false);
            }
            else if (java.lang.String.instancehelper_equals(action, "fsign"))
            {
                // For file signing the area shows the file path instead of toBeSignedData.
                jButtonSign.setText("FileSign");
                jTextAreaTBS.setText(filePath);
                jTextAreaTBS.setEditable(false);
                textOrFile = false;
            }
            else if (java.lang.String.instancehelper_equals(action, "fdata"))
            {
                jButtonSign.setText("Sign");
                string text;
                try
                {
                    // Decodes the hex for display only. For example, "48656c6c6f" becomes the
                    // bytes of "Hello", which are turned into text with the platform default
                    // charset.
                    text = java.lang.String.newhelper(Hex.decodeHex(java.lang.String.instancehelper_toCharArray(toBeSignedData)));
                }
                catch (System.Exception ex)
                {
                    // Only errors that map to a Java exception, such as odd-length or non-hex
                    // input, fall back to showing the raw value; any other error is rethrown.
                    if ((object) ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
                        throw;
                    text = toBeSignedData;
                }
                jTextAreaTBS.setText(text);
                jTextAreaTBS.setEditable(false);
                textOrFile = false;
            }
            else
            {
                jButtonSign.setText("Sign");
                jTextAreaTBS.setText(toBeSignedData);
                jTextAreaTBS.setEditable(false);
            }
            TableEntriesBean entries;
            if (java.lang.String.instancehelper_startsWith(osName, "Windows"))
            {
                windowsStore = new WindowsStore();
                // A null status counts as a failed load. The table then shows a message, and the
                // constructor returns before the centring step below.
                string storeStatus = windowsStore.LoadKeyStore(null, null);
                if (storeStatus == null)
                {
                    jTableWindows.setModel(Util.getMessageDefaultTableModel("Windows Store init failed", ""));
                    return;
                }
                else
                {
                    // The certificate class filter is passed only when the request sets one;
                    // otherwise the shorter overload is used.
                    if (websignerRequest.getCertificateClass() == null)
                        entries = windowsStore.getTableEntries(websignerRequest.isEnableExpiryCheck(), websignerRequest.getRegexFilterIssuerName(), websignerRequest.getCertificateType());
                    else
                        entries = windowsStore.getTableEntries(websignerRequest.isEnableExpiryCheck(), websignerRequest.getRegexFilterIssuerName(), websignerRequest.getCertificateType(), websignerRequest.getCertificateClass());
                    // A null result puts an error message row in the table instead of
                    // certificates.
                    if (entries != null)
                        jTableWindows.setModel(entries.getTableModel());
                    else
                        jTableWindows.setModel(Util.getMessageDefaultTableModel("Error", "Could't get the certificate from windows store"));
                }
            }
            else
            {
                // Tab 0 is the Windows store. Off Windows it is disabled and the PKCS#12 tab is
                // selected, so the user's only route is the Browse button.
                jTabbedPane.setEnabledAt(0, false);
                jTabbedPane.setSelectedIndex(1);
            }
            Dimension screenSize = Toolkit.getDefaultToolkit().getScreenSize();
            // Centres the window on the screen.
            this.setLocation(screenSize.width / 2 - this.getWidth() / 2, screenSize.height / 2 - this.getHeight() / 2);
        }

        /// <summary>
        /// These static entry points forward events to the private handlers, taking the window as
        /// an argument. This lets other types in the namespace reach handlers they could not call
        /// directly.
        /// </summary>
        internal static void InvokeTabbedPaneStateChanged(Websigner websigner, ChangeEvent evt)
        {
            websigner.jTabbedPaneStateChanged(evt);
        }

        internal static void InvokeTableWindowsMouseClicked(Websigner websigner, MouseEvent evt)
        {
            websigner.jTableWindowsMouseClicked(evt);
        }

        internal static void InvokeTableWindowsMousePressed(Websigner websigner, MouseEvent evt)
        {
            websigner.jTableWindowsMousePressed(evt);
        }

        internal static void InvokeTableWindowsMouseReleased(Websigner websigner, MouseEvent evt)
        {
            websigner.jTableWindowsMouseReleased(evt);
        }

        internal static void InvokeViewCertificateActionPerformed(Websigner websigner, ActionEvent evt)
        {
            websigner.viewCertificateActionPerformed(evt);
        }

        internal static void InvokeJButtonSignActionPerformed(Websigner websigner, ActionEvent evt)
        {
            websigner.jButtonSignActionPerformed(evt);
        }

        internal static void InvokeJButtonCancelActionPerformed(Websigner websigner, ActionEvent evt)
        {
            websigner.jButtonCancelActionPerformed(evt);
        }

        internal static void InvokeJButtonBrowseP12ActionPerformed(Websigner websigner, ActionEvent evt)
        {
            websigner.jButtonBrowseP12ActionPerformed(evt);
        }

        /// <summary>
        /// Lets the user pick a PKCS#12 file and lists its certificates in the PKCS#12 tab.
        /// </summary>
        private void jButtonBrowseP12ActionPerformed(ActionEvent evt)
        {
            // Adding the filter keeps the chooser's accept-all option, so the user can still pick
            // a file with another extension.
            JFileChooser chooser = new JFileChooser();
            chooser.addChoosableFileFilter(new Websigner.P12Filter());
            // If the dialog is cancelled or nothing is selected, the current PKCS#12 table is left
            // unchanged.
            if (chooser.showOpenDialog(this) == JFileChooser.APPROVE_OPTION && chooser.getSelectedFile() != null)
                updateJTableP12(chooser.getSelectedFile().getAbsolutePath());
        }

        /// <summary>
        /// The store behind the tab that is showing, the Windows store or the PKCS#12 file, or null
        /// when that tab has no certificates loaded.
        /// </summary>
        private WebsignerKeystore getShownStore()
        {
            // JTabbedPane keeps only the selected tab's component visible, so the Windows pane's
            // visibility shows which tab is open. A store whose alias list is null counts as not
            // loaded.
            WebsignerKeystore store = jLayeredPaneWindows.isVisible() ? (WebsignerKeystore) windowsStore : p12Store;
            return store == null || store.getAliasesList() == null ? null : store;
        }

        /// <summary>
        /// The selected row of the table on the tab that is showing, -1 when none is selected.
        /// </summary>
        private int getShownSelectedRow()
        {
            // Uses the same visibility test as getShownStore, so the row and the store are taken
            // from the same tab.
            return (jLayeredPaneWindows.isVisible() ? jTableWindows : jTableP12).getSelectedRow();
        }

        private void jButtonCancelActionPerformed(ActionEvent evt)
        {
            java.lang.System.@out.println((object) ((Component) this).getSize());
            // Only Yes leads to the cancel path.
            int choice = JOptionPane.showConfirmDialog(this, "Do you want to exit from Web Signer?", "Cancel", JOptionPane.YES_NO_OPTION, JOptionPane.QUESTION_MESSAGE);
            if (choice == JOptionPane.YES_OPTION)
            {
                java.lang.System.@out.println(new StringBuilder().append("wsin resp-->").append((object) websignerResponse).toString());
                // If there is no response or no applet, Yes leaves the window open; only the
                // printed line shows it.
                if ((object) websignerResponse == null)
                    java.lang.System.@out.println("WebsignerRespnose is null");
                else if ((object) websignerResponse.getApplet() != null)
                {
                    // The window is hidden before cancelURL and disposed after it returns.
                    this.setVisible(false);
                    websignerResponse.getApplet().cancelURL();
                    this.dispose();
                }
            }
        }

        /// <summary>
        /// Gets the keystore entry for the chosen certificate and reads subject and issuer fields
        /// from it. It then works out the certificate class, creates the signature, fills
        /// websignerResponse and submits through the applet. Every check before signing shows a
        /// message and returns without hiding the window.
        /// </summary>
        private void jButtonSignActionPerformed(ActionEvent evt)
        {
            string alias = (string) null;
            KeystoreEntry keystoreEntry = (KeystoreEntry) null;
            // keystoreEntry is only filled when the Windows store tab or the PKCS#12 tab is showing.
            // In any other state it stays null and the "Unable to get the Keystore" message below is
            // shown.
            if (((Component) jLayeredPaneWindows).isVisible() || ((Component) jLayeredPaneP12).isVisible())
            {
                java.lang.System.@out.println(((Component) jLayeredPaneWindows).isVisible() ? "Windows Tab Selected" : "PKCS#12 Tab Selected");
                WebsignerKeystore store = getShownStore();
                int row = getShownSelectedRow();
                // Rejects three cases: no loaded store, no selected row (-1), or a row past the
                // end of the alias list. Table rows are taken to match getAliasesList one-to-one
                // and in the same order.
                if ((object) store == null || row >= store.getAliasesList().size() || row < 0)
                {
                    java.lang.System.@out.println("Please select a valid certificate");
                    JOptionPane.showMessageDialog((Component) this, (object) "Please select the certificate");
                    return;
                }
                alias = (string) (object) store.getAliasesList().get(row);
                try
                {
                    // The window is passed to getKeyStoreEntry. A CancelException from it is
                    // reported as a cancelled password and ends the handler.
                    keystoreEntry = store.getKeyStoreEntry(alias, this);
                }
                catch (CancelException)
                {
                    JOptionPane.showMessageDialog((Component) this, (object) "Password cancelled by user, so couldn't get the password");
                    return;
                }
            }
            if ((object) keystoreEntry == null)
            {
                JOptionPane.showMessageDialog((Component) this, (object) "Unable to get the Keystore");
                return;
            }
            // An entry that is not ready gets the same message as a missing one.
            if (!keystoreEntry.isReady())
            {
                JOptionPane.showMessageDialog((Component) this, (object) "Unable to get the Keystore");
                return;
            }
            string commonName = (string) null;
            string serialNumber = (string) null;
            string expiryDate = (string) null;
            string issuedDate = (string) null;
            string issuerCommonName = (string) null;
            string country = (string) null;
            string email = (string) null;
            string certificateClass = (string) null;
            // Dates are formatted as a two-digit day, a short month name and a four-digit year, in
            // the default locale.
            SimpleDateFormat dateFormat = new SimpleDateFormat("dd-MMM-yyyy");
            if ((object) keystoreEntry != null && (object) keystoreEntry.getCertificate() != null)
            {
                try
                {
                    X509Certificate certificate = keystoreEntry.getCertificate();
                    // The subject DN text is parsed into an X509Name so attributes can be read by
                    // OID. Each field takes the first value when there is one.
                    X509Name subject = new X509Name(certificate.getSubjectDN().getName());
                    // A missing subject CN gets placeholder text. The other fields stay null in
                    // that case and later appear as "NA" in the XML.
                    commonName = subject.getValues(X509Name.CN).size() <= 0 ? "Could not be retrieved" : java.lang.Object.instancehelper_toString(subject.getValues(X509Name.CN).get(0));
                    serialNumber = certificate.getSerialNumber().toString();
                    issuedDate = ((DateFormat) dateFormat).format(certificate.getNotBefore());
                    expiryDate = ((DateFormat) dateFormat).format(certificate.getNotAfter());
                    java.lang.System.@out.println(new StringBuilder().append(issuedDate).append("subjectName").append(expiryDate).toString());
                    X509Name issuer = new X509Name(certificate.getIssuerDN().getName());
                    issuerCommonName = issuer.getValues(X509Name.CN).size() <= 0 ? (string) null : java.lang.Object.instancehelper_toString(issuer.getValues(X509Name.CN).get(0));
                    country = subject.getValues(X509Name.C).size() <= 0 ? (string) null : java.lang.Object.instancehelper_toString(subject.getValues(X509Name.C).get(0));
                    email = subject.getValues(X509Name.EmailAddress).size() <= 0 ? (string) null : java.lang.Object.instancehelper_toString(subject.getValues(X509Name.EmailAddress).get(0));
                    // getExtensionValue returns the extension wrapped in a DER OCTET STRING, so it
                    // takes two reads. The first unwraps the octet string and the second parses
                    // the policies sequence inside it.
                    byte[] policiesExtension = certificate.getExtensionValue(X509Extensions.CertificatePolicies.getId());
                    if (policiesExtension != null)
                    {
                        try
                        {
                            DEROctetString octetString = (DEROctetString) (object) new ASN1InputStream((InputStream) new ByteArrayInputStream(policiesExtension)).readObject();
                            ASN1Sequence policies = (ASN1Sequence) (object) new ASN1InputStream((InputStream) new ByteArrayInputStream(octetString.getOctets())).readObject();
                            int index = 0;
                            if (policies.size() < index + 1)
                                java.lang.System.@out.println("NULL AGAIN");
                            // Only the first policy in the sequence is used.
                            PolicyInformation policyInformation = new PolicyInformation((ASN1Sequence) (object) policies.getObjectAt(index));
                            string policyId = policyInformation.getPolicyIdentifier().getId();
                            java.lang.System.@out.println(new StringBuilder().append("id::").append(policyId).toString());
                            string lastDigit = java.lang.String.instancehelper_substring(policyId, java.lang.String.instancehelper_length(policyId) - 1, java.lang.String.instancehelper_length(policyId));
                            if (java.lang.String.instancehelper_equals(lastDigit, (object) "1"))
                                certificateClass = "1";
                            if (java.lang.String.instancehelper_equals(lastDigit, (object) "2"))
                                certificateClass = "2";
                            if (java.lang.String.instancehelper_equals(lastDigit, (object) "3"))
                                certificateClass = "3";
                        }
                        catch (IOException ex)
                        {
                            // A parse error is only printed. certificateClass stays null and
                            // signing goes on.
                            java.lang.Throwable.instancehelper_printStackTrace(ex);
                        }
                    }
                    else
                    {
                        // The order of the tests matters because "Class II" contains "Class I" and
                        // "Class III" contains "Class II". The extra Contains checks stop a Class
                        // II or III issuer from matching a lower class. An issuer that names no
                        // class, or has no CN, defaults to "3".
                        if (issuerCommonName == null)
                            certificateClass = "3";
                        else if (issuerCommonName.Contains("Class 1") || (issuerCommonName.Contains("Class I") && !issuerCommonName.Contains("Class II")))
                            certificateClass = "1";
                        else if (issuerCommonName.Contains("Class 2") || (issuerCommonName.Contains("Class II") && !issuerCommonName.Contains("Class III")))
                            certificateClass = "2";
                        else if (issuerCommonName.Contains("Class 3") || issuerCommonName.Contains("Class III"))
                            certificateClass = "3";
                        else
                            certificateClass = "3";
                    }
                    java.lang.System.@out.println(new StringBuilder().append("certificateClass::").append(certificateClass).toString());
                    this.setVisible(false);
                    java.lang.System.@out.println(new StringBuilder().append("textOrFile----->").append(textOrFile).toString());
                    // The alias, the raw toBeSignedData, the entry and textOrFile are handed to
                    // the generator, and its string result is kept for the response.
                    PKCS7Generator generator = new PKCS7Generator(alias, toBeSignedData, keystoreEntry, textOrFile);
                    pkcs7Base64Encoded = generator.generator();
                }
                catch (System.Exception ex)
                {
                    // Only errors that map to a Java exception are handled here, whether they come
                    // from reading the certificate or from the generator; any other error is
                    // rethrown.
                    java.lang.Exception error = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if ((object) error == null)
                        throw;
                    java.lang.System.@out.println(new StringBuilder().append("Error : ").append((object) error).toString());
                    java.lang.Throwable.instancehelper_printStackTrace(error);
                    // Yes returns with the response left as it is; No or closing the dialog clears
                    // websignerResponse and hides the window.
                    int answer = JOptionPane.showConfirmDialog(this, "Signature Failed", "Error", JOptionPane.YES_NO_OPTION, JOptionPane.ERROR_MESSAGE);
                    if (answer == JOptionPane.YES_OPTION)
                        return;
                    websignerResponse = (WebsignerResponse) null;
                    this.setVisible(false);
                    return;
                }
            }
            // These fields are filled even when the signature is empty. SubjectDN is set to null.
            websignerResponse.setCommonName(commonName);
            websignerResponse.setSerialNumber(serialNumber);
            websignerResponse.setIssuerCommonName(issuerCommonName);
            websignerResponse.setSubjectDN((string) null);
            websignerResponse.setIssuedDate(issuedDate);
            websignerResponse.setExpiryDate(expiryDate);
            websignerResponse.setEmail(email);
            websignerResponse.setCountry(country);
            websignerResponse.setCertificateClass(certificateClass);
            // getSystemdetails and writeFile both write into websignerResponse, so it must be set
            // before this point.
            getSystemdetails();
            writeFile(commonName, serialNumber, issuedDate, expiryDate, issuerCommonName, country, email);
            // Neither a null nor an empty signature reaches the applet; the user only gets a
            // message.
            if (pkcs7Base64Encoded == null || java.lang.String.instancehelper_length(pkcs7Base64Encoded) == 0)
            {
                JOptionPane.showMessageDialog((Component) this, (object) "Signature Cancelled/Failed");
            }
            else
            {
                if ((object) websignerResponse == null)
                {
                    java.lang.System.@out.println("WebsignerRespnose is null");
                    JOptionPane.showMessageDialog((Component) this, (object) "WebsignerRespnose is null");
                    return;
                }
                if (pkcs7Base64Encoded != null)
                {
                    websignerResponse.setSignature(pkcs7Base64Encoded);
                    java.lang.System.@out.println(new StringBuilder().append("Signed Data::").append(pkcs7Base64Encoded).toString());
                }
                // submitURL is called after the signature and every detail field are set, so the
                // applet receives the complete response.
                if ((object) websignerResponse.getApplet() != null)
                    websignerResponse.getApplet().submitURL();
                this.setVisible(false);
            }
        }

        /// <summary>
        /// Shows the chosen certificate in a CertViewer dialog. It uses the same tab, store and row
        /// checks as the sign handler, but reads the certificate by alias instead of the keystore
        /// entry.
        /// </summary>
        private void viewCertificateActionPerformed(ActionEvent evt)
        {
            if (((Component) jLayeredPaneWindows).isVisible() || ((Component) jLayeredPaneP12).isVisible())
            {
                WebsignerKeystore store = getShownStore();
                int row = getShownSelectedRow();
                if ((object) store == null || row >= store.getAliasesList().size() || row < 0)
                {
                    java.lang.System.@out.println("Please select a certificate");
                    JOptionPane.showMessageDialog((Component) this, (object) "Please select the certificate");
                    return;
                }
                string alias = (string) (object) store.getAliasesList().get(row);
                try
                {
                    java.security.cert.Certificate certificate = store.getCertificate(alias);
                    // If no certificate is found for the alias, it returns without any message.
                    if ((object) certificate == null)
                        return;
                    X509Certificate x509Certificate = (X509Certificate) (object) certificate;
                    // The CertViewer is owned by this frame. The listener is added before
                    // setVisible so that it is in place even if the dialog is modal and setVisible
                    // blocks until it closes.
                    certViewer = new CertViewer((Frame) this, x509Certificate);
                    ((Window) certViewer).addWindowListener((WindowListener) new ViewCertificateWindowAdapter(this));
                    ((Dialog) certViewer).setVisible(true);
                }
                catch (System.Exception ex)
                {
                    java.lang.Exception error = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if ((object) error == null)
                        throw;
                    // Errors are logged, and nothing is shown to the user.
                    Logger.getLogger(ikvm.@internal.ClassLiteral<Websigner>.Value.getName()).log(Level.SEVERE, (string) null, error);
                }
            }
        }

        private void jTableWindowsMouseReleased(MouseEvent evt)
        {
        }

        private void jTableWindowsMousePressed(MouseEvent evt)
        {
        }

        private void jTableWindowsMouseClicked(MouseEvent evt)
        {
        }

        private void jTabbedPaneStateChanged(ChangeEvent evt)
        {
        }

        /// <summary>
        /// Creates every component and the group layout. It must run before the constructor touches
        /// jButtonSign, jTextAreaTBS or the tables, because they are null until then.
        /// </summary>
        private void initComponents()
        {
            jScrollPaneTBS = new JScrollPane();
            jTextAreaTBS = new JTextArea();
            jTabbedPane = new JTabbedPane();
            jLayeredPaneWindows = new JLayeredPane();
            jScrollPaneWindows = new JScrollPane();
            jTableWindows = new JTable();
            jLayeredPaneP12 = new JLayeredPane();
            jScrollPaneP12 = new JScrollPane();
            jTableP12 = new JTable();
            jButtonBrowseP12 = new JButton();
            jLabelTBS = new JLabel();
            viewCertificate = new JButton();
            jButtonSign = new JButton();
            jButtonCancel = new JButton();
            jLabelPoweredBy = new JLabel();
            jLabelBanner = new JLabel();
            // The frame stays above other windows and keeps the size chosen by pack.
            this.setAlwaysOnTop(true);
            this.setResizable(false);
            jTextAreaTBS.setColumns(20);
            jTextAreaTBS.setRows(3);
            jScrollPaneTBS.setViewportView(jTextAreaTBS);
            jTabbedPane.addChangeListener(new WebsignerChangeListener(this));
            jTableWindows.setFocusable(false);
            // Mode 0 is single selection, so getSelectedRow gives the one chosen row or -1.
            jTableWindows.setSelectionMode(0);
            jTableWindows.getTableHeader().setReorderingAllowed(false);
            jTableWindows.addMouseListener(new WebsignerMouseAdapter(this));
            jScrollPaneWindows.setViewportView(jTableWindows);
            jTableWindows.getColumnModel().getSelectionModel().setSelectionMode(0);
            // JLayeredPane has no layout manager, so each child needs explicit bounds. Without
            // setBounds the child would have zero size and not appear.
            jScrollPaneWindows.setBounds(0, 0, 550, 110);
            jLayeredPaneWindows.add(jScrollPaneWindows, (object) JLayeredPane.DEFAULT_LAYER);
            jTabbedPane.addTab("Windows Store", jLayeredPaneWindows);
            jTableP12.setFocusable(false);
            jTableP12.setSelectionMode(0);
            jTableP12.getTableHeader().setReorderingAllowed(false);
            jScrollPaneP12.setViewportView(jTableP12);
            jTableP12.getColumnModel().getSelectionModel().setSelectionMode(0);
            // This table is 80 high, shorter than the Windows one (110), to leave room for the
            // Browse button placed at y 84 under it.
            jScrollPaneP12.setBounds(0, 0, 550, 80);
            jLayeredPaneP12.add(jScrollPaneP12, (object) JLayeredPane.DEFAULT_LAYER);
            jButtonBrowseP12.setText("Browse PKCS#12 File...");
            jButtonBrowseP12.addActionListener(new BrowseP12ActionListener(this));
            jButtonBrowseP12.setBounds(0, 84, 180, 23);
            jLayeredPaneP12.add(jButtonBrowseP12, (object) JLayeredPane.DEFAULT_LAYER);
            jTabbedPane.addTab("PKCS#12 File", jLayeredPaneP12);
            jLabelTBS.setFont(new Font("Courier New", Font.BOLD, 12));
            jLabelTBS.setText(" Content to Sign:");
            jLabelBanner.setBackground(Color.white);
            // Both images are loaded from the classpath root through this object's class.
            jLabelBanner.setIcon(new ImageIcon(java.lang.Object.instancehelper_getClass(this).getResource("/images/eMsigner.png")));
            jLabelBanner.setHorizontalAlignment(JLabel.RIGHT);
            jLabelBanner.setOpaque(true);
            viewCertificate.setText("View Certificate");
            viewCertificate.setToolTipText("View Certificate Details");
            viewCertificate.addActionListener(new ViewCertificateActionListener(this));
            jButtonSign.setText("Sign");
            jButtonSign.addActionListener(new SignActionListener(this));
            jButtonCancel.setText("Cancel");
            jButtonCancel.addActionListener(new CancelActionListener(this));
            jLabelPoweredBy.setIcon(new ImageIcon(java.lang.Object.instancehelper_getClass(this).getResource("/images/powered_melvero.png")));
            GroupLayout layout = new GroupLayout(this.getContentPane());
            this.getContentPane().setLayout(layout);
            // Horizontally, the banner spans the full width; below it are the button row and the
            // label with a 557-wide text area. The tabbed pane fills the width between the
            // container gaps, and the Sign button is fixed at 83 wide.
            layout.setHorizontalGroup(layout.createParallelGroup(GroupLayout.LEADING).add(jLabelBanner, GroupLayout.DEFAULT_SIZE, GroupLayout.DEFAULT_SIZE, short.MaxValue).add(layout.createSequentialGroup().add(layout.createParallelGroup(GroupLayout.LEADING).add(layout.createSequentialGroup().addContainerGap().add(viewCertificate).add(94, 94, 94).add(jLabelPoweredBy).add(45, 45, 45).add(jButtonSign, GroupLayout.PREFERRED_SIZE, 83, GroupLayout.PREFERRED_SIZE).add(18, 18, 18).add(jButtonCancel)).add(layout.createSequentialGroup().add(10, 10, 10).add(layout.createParallelGroup(GroupLayout.LEADING).add(jLabelTBS).add(jScrollPaneTBS, GroupLayout.PREFERRED_SIZE, 557, GroupLayout.PREFERRED_SIZE)))).add(2, 11, short.MaxValue)).add(GroupLayout.TRAILING, layout.createSequentialGroup().addContainerGap().add(jTabbedPane).addContainerGap()));
            // Vertically, from top to bottom: a 56-high banner, the label, a 73-high text area, a
            // 140-high tabbed pane, then the buttons and the logo side by side.
            layout.setVerticalGroup(layout.createParallelGroup(GroupLayout.LEADING).add(layout.createSequentialGroup().add(jLabelBanner, GroupLayout.PREFERRED_SIZE, 56, GroupLayout.PREFERRED_SIZE).addPreferredGap(LayoutStyle.UNRELATED).add(jLabelTBS).addPreferredGap(LayoutStyle.RELATED).add(jScrollPaneTBS, GroupLayout.PREFERRED_SIZE, 73, GroupLayout.PREFERRED_SIZE).addPreferredGap(LayoutStyle.RELATED).add(jTabbedPane, GroupLayout.PREFERRED_SIZE, 140, GroupLayout.PREFERRED_SIZE).addPreferredGap(LayoutStyle.RELATED).add(layout.createParallelGroup(GroupLayout.LEADING).add(layout.createSequentialGroup().add(17, 17, 17).add(layout.createParallelGroup(GroupLayout.LEADING).add(GroupLayout.TRAILING, viewCertificate).add(GroupLayout.TRAILING, layout.createParallelGroup(GroupLayout.BASELINE).add(jButtonSign).add(jButtonCancel)))).add(jLabelPoweredBy)).addContainerGap(GroupLayout.DEFAULT_SIZE, short.MaxValue)));
            // pack sets the frame to its preferred size. The constructor's centring step reads
            // getWidth and getHeight, so it depends on this call.
            this.pack();
        }

        /// <summary>
        /// Stores the local host address and the hardware addresses of the network interfaces in
        /// websignerResponse. A lookup error is printed, and whatever was gathered up to that point
        /// is still stored.
        /// </summary>
        public virtual void getSystemdetails()
        {
            string ipAddress = "";
            string macAddresses = "";
            try
            {
                InetAddress localHost = InetAddress.getLocalHost();
                ipAddress = localHost.getHostAddress();
                // Interfaces with no hardware address, such as loopback, return null and are
                // skipped.
                Enumeration interfaces = NetworkInterface.getNetworkInterfaces();
                while (interfaces.hasMoreElements())
                {
                    NetworkInterface networkInterface = (NetworkInterface) interfaces.nextElement();
                    byte[] hardwareAddress = networkInterface.getHardwareAddress();
                    if (hardwareAddress != null)
                    {
                        StringBuilder builder = new StringBuilder();
                        // Each byte becomes two hex digits, with a dash after every byte except
                        // the last. For example, the bytes 0x00, 0x1A and 0x2B give "00-1A-2B".
                        for (int index = 0; index < hardwareAddress.Length; index++)
                        {
                            builder.append(java.lang.String.format("%02X%s", new object[]
                            {
                                (object) java.lang.Byte.valueOf(hardwareAddress[index]),
                                index >= hardwareAddress.Length - 1 ? (object) "" : (object) "-"
                            }));
                        }
                        // Each interface's address goes on its own line, and the trim at the end
                        // removes the final newline.
                        macAddresses = new StringBuilder().append(macAddresses).append(builder.toString()).append("\n").toString();
                    }
                }
            }
            catch (UnknownHostException ex)
            {
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            catch (SocketException ex)
            {
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            // If getLocalHost fails, the loop is never reached, so both values are stored as empty
            // strings.
            websignerResponse.setIPaddress(java.lang.String.instancehelper_trim(ipAddress));
            websignerResponse.setMACaddress(java.lang.String.instancehelper_trim(macAddresses));
        }

        /// <summary>
        /// Builds an XML summary of the certificate fields in memory and stores it in
        /// websignerResponse. The elements are written in a fixed order inside one Certificate
        /// root.
        /// </summary>
        public virtual void writeFile(string commonname, string serialNumber, string issuedDate, string expiryDate, string issuerCommonName, string country, string email)
        {
            string header = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\" ?>\n";
            ByteArrayOutputStream stream = new ByteArrayOutputStream();
            string xml;
            try
            {
                ((OutputStream) stream).write(java.lang.String.instancehelper_getBytes(header));
                ((OutputStream) stream).write(java.lang.String.instancehelper_getBytes("<Certificate>\n"));
                // Every field is always written, with "NA" standing in for null, so the XML always
                // has the same set of elements; the values are escaped for XML.
                if (commonname != null)
                    ((OutputStream) stream).write(java.lang.String.instancehelper_getBytes(new StringBuilder("<CommonName>").append(System.Security.SecurityElement.Escape(commonname)).append("</CommonName>\n").toString()));
                else
                    ((OutputStream) stream).write(java.lang.String.instancehelper_getBytes(new StringBuilder("<CommonName>").append("NA").append("</CommonName>\n").toString()));
                // For example, the value "A & B" is written as "A &amp; B".
                if (serialNumber != null)
                    ((OutputStream) stream).write(java.lang.String.instancehelper_getBytes(new StringBuilder("<SerialNumber>").append(System.Security.SecurityElement.Escape(serialNumber)).append("</SerialNumber>\n").toString()));
                else
                    ((OutputStream) stream).write(java.lang.String.instancehelper_getBytes(new StringBuilder("<SerialNumber>").append("NA").append("</SerialNumber>\n").toString()));
                if (issuedDate != null)
                    ((OutputStream) stream).write(java.lang.String.instancehelper_getBytes(new StringBuilder("<IssuedDate>").append(System.Security.SecurityElement.Escape(issuedDate)).append("</IssuedDate>\n").toString()));
                else
                    ((OutputStream) stream).write(java.lang.String.instancehelper_getBytes(new StringBuilder("<IssuedDate>").append("NA").append("</IssuedDate>\n").toString()));
                if (expiryDate != null)
                    ((OutputStream) stream).write(java.lang.String.instancehelper_getBytes(new StringBuilder("<ExpiryDate>").append(System.Security.SecurityElement.Escape(expiryDate)).append("</ExpiryDate>\n").toString()));
                else
                    ((OutputStream) stream).write(java.lang.String.instancehelper_getBytes(new StringBuilder("<ExpiryDate>").append("NA").append("</ExpiryDate>\n").toString()));
                if (issuerCommonName != null)
                    ((OutputStream) stream).write(java.lang.String.instancehelper_getBytes(new StringBuilder("<IssuerCommonName>").append(System.Security.SecurityElement.Escape(issuerCommonName)).append("</IssuerCommonName>\n").toString()));
                else
                    ((OutputStream) stream).write(java.lang.String.instancehelper_getBytes(new StringBuilder("<IssuerCommonName>").append("NA").append("</IssuerCommonName>\n").toString()));
                if (country != null)
                    ((OutputStream) stream).write(java.lang.String.instancehelper_getBytes(new StringBuilder("<Country>").append(System.Security.SecurityElement.Escape(country)).append("</Country>\n").toString()));
                else
                    ((OutputStream) stream).write(java.lang.String.instancehelper_getBytes(new StringBuilder("<Country>").append("NA").append("</Country>\n").toString()));
                if (email != null)
                    ((OutputStream) stream).write(java.lang.String.instancehelper_getBytes(new StringBuilder("<Email>").append(System.Security.SecurityElement.Escape(email)).append("</Email>\n").toString()));
                else
                    ((OutputStream) stream).write(java.lang.String.instancehelper_getBytes(new StringBuilder("<Email>").append("NA").append("</Email>\n").toString()));
                ((OutputStream) stream).write(java.lang.String.instancehelper_getBytes("</Certificate>"));
                stream.close();
                // The collected bytes are turned back into a string with the default charset.
                xml = stream.toString();
            }
            catch (System.Exception ex)
            {
                java.lang.Exception error = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if ((object) error == null)
                    throw;
                // On a write error the response gets this fixed text instead of XML.
                xml = "Error in File creation";
                java.lang.System.@out.println((object) error);
            }
            java.lang.System.@out.println(xml);
            websignerResponse.setXMLdetails(xml);
        }

        /// <summary>
        /// Leaves the request, the response and every component null. A caller must set the
        /// response before getSystemdetails or writeFile, as main does.
        /// </summary>
        public Websigner()
        {
            action = (string) null;
            certViewer = (CertViewer) null;
            certificateType = (string) null;
            textOrFile = true;
            filePath = (string) null;
        }

        public virtual void setWebsignerRequest(WebsignerRequest websignerRequest)
        {
            this.websignerRequest = websignerRequest;
        }

        public virtual void setWebsignerResponse(WebsignerResponse websignerResponse)
        {
            this.websignerResponse = websignerResponse;
        }

        /// <summary>
        /// Runs only the address lookup, using a response with no applet, and prints the result; no
        /// window is built.
        /// </summary>
        public static void main(string[] args)
        {
            Websigner websigner = new Websigner();
            websigner.setWebsignerResponse(new WebsignerResponse(null));
            websigner.getSystemdetails();
            java.lang.System.@out.println(new StringBuilder().append("IP address: ").append(websigner.websignerResponse.getIPaddress()).toString());
            java.lang.System.@out.println(new StringBuilder().append("MAC address: ").append(websigner.websignerResponse.getMACaddress()).toString());
        }

        /// <summary>
        /// Keeps asking for a password until the file loads with certificates, the prompt returns
        /// null, or a CancelException ends it.
        /// </summary>
        private void updateJTableP12(string p12FilePath)
        {
            TableEntriesBean entries = (TableEntriesBean) null;
            try
            {
                while ((object) entries == null)
                {
                    // A null password ends the loop and leaves the table unchanged.
                    char[] password = P12Store.askPassword(this, "Password Required");
                    if (password == null)
                        break;
                    java.lang.System.@out.println(new StringBuilder().append(password.Length).append("password tochar ").append(java.lang.Object.instancehelper_toString((object) password)).toString());
                    // A new store is created for every attempt, so the field holds the last
                    // attempt's store.
                    p12Store = new P12Store();
                    string status = p12Store.init(p12FilePath, password);
                    // A null status from init triggers another password prompt.
                    if (status == null)
                        continue;
                    if (websignerRequest.getCertificateClass() == null)
                        entries = p12Store.getTableEntries(websignerRequest.isEnableExpiryCheck(), websignerRequest.getRegexFilterIssuerName(), websignerRequest.getCertificateType());
                    else
                        entries = p12Store.getTableEntries(websignerRequest.isEnableExpiryCheck(), websignerRequest.getRegexFilterIssuerName(), websignerRequest.getCertificateType(), websignerRequest.getCertificateClass());
                    // If the store opens but the filter leaves no entries, the user is asked for a
                    // password again.
                    if ((object) entries != null)
                    {
                        java.lang.System.@out.println("Adding to Table Entries");
                        break;
                    }
                    java.lang.System.@out.println("Retrying...");
                }
                // The table model is replaced only when entries were found; otherwise the old
                // contents stay.
                if ((object) entries != null)
                    jTableP12.setModel(entries.getTableModel());
            }
            catch (CancelException)
            {
                // Reached when any call in the loop throws CancelException; the table is left
                // unchanged.
                java.lang.System.@out.println("UPDATE TABLE");
                JOptionPane.showMessageDialog((Component) this, (object) "Password cancelled by user, so couldn't get the password");
            }
        }

        /// <summary>
        /// Clears the static state before a new window is built.
        /// </summary>
        public static void Reset()
        {
            // After this, the next GetCallerId call creates a new holder.
            Websigner.callerId = (ikvm.@internal.CallerID) null;
        }

        private static ikvm.@internal.CallerID GetCallerId()
        {
            // Created on first call and reused on later calls until Reset clears it.
            if ((object) Websigner.callerId == null)
                Websigner.callerId = (ikvm.@internal.CallerID) new Websigner.CallerIdHolder();
            return Websigner.callerId;
        }

        /// <summary>
        /// File filter for the PKCS#12 chooser.
        /// </summary>
        internal sealed class P12Filter : javax.swing.filechooser.FileFilter
        {
            internal P12Filter()
            {
            }

            public override bool accept(File file)
            {
                // Directories are always accepted so the user can move through folders. The
                // extension check is case-sensitive and covers only four spellings, so a name
                // ending in ".Pfx" is hidden.
                return (!java.lang.String.instancehelper_endsWith(file.getName(), ".p12") && !java.lang.String.instancehelper_endsWith(file.getName(), ".P12") && !java.lang.String.instancehelper_endsWith(file.getName(), ".pfx") && !java.lang.String.instancehelper_endsWith(file.getName(), ".PFX") && !file.isDirectory() ? 0 : 1) != 0;
            }

            public override string getDescription()
            {
                return "P12/PFX Files";
            }
        }

        /// <summary>
        /// Concrete subclass that lets GetCallerId create an instance.
        /// </summary>
        private sealed class CallerIdHolder : ikvm.@internal.CallerID
        {
            internal CallerIdHolder()
            {
            }
        }
    }
}
