/*
 * Produces a PKCS#7 (CMS) signed-data blob over the bytes of a text string. The alias is checked
 * first, then the signer is registered with the given private key, certificate and a SHA-256
 * digest. A certificate store holding the first chain entry is attached, and the to-be-signed text
 * is checked. The content is then signed through the given provider and encoded. Failures along
 * the way are rethrown as the package's own exceptions or as CertStoreException. After encoding,
 * the method reads several subject attributes from the certificate before returning the raw
 * encoded bytes.
 */
using dalvilin.common;
using dalvilin.sign.exception;
using java.io;
using java.lang;
using java.security;
using java.security.cert;
using java.util;
using org.bouncycastle.asn1.x509;
using org.bouncycastle.cms;

namespace dalvilin.sign {

    /// <summary>
    /// Holds no instance state, only the shared static logger, so one instance can be reused for
    /// any number of signing calls.
    /// </summary>
    public class PKCS7Sign : java.lang.Object {
        private static Logger logger = Logger.getLogger();

        public PKCS7Sign()
            : base() {
        }

        /// <summary>
        /// The Throws attribute lists the checked exceptions Java-side callers must handle;
        /// textOrFile decides whether the signed content is embedded in the output.
        /// </summary>
        [IKVM.Attributes.Throws(new string[] { "dalvilin.sign.exception.PrivateKeyRetrievalFault", "dalvilin.sign.exception.CertificateRetrievalFault", "java.security.cert.CertStoreException", "dalvilin.sign.exception.SignatureGenerationFault", "dalvilin.sign.exception.InvalidArgumentPassing" })]
        public virtual byte[] generatePKCS7(string alias, java.security.PrivateKey privateKey, string tbs, java.security.cert.X509Certificate certificate, java.security.cert.Certificate[] certificateChain, java.security.Provider provider, bool textOrFile) {
            logger.debug("Checking for loaded Keystore...");
            logger.debug("Checking for alias...");
            // Rejects both null and whitespace-only aliases: "  " trims to "", whose length 0
            // raises InvalidArgumentPassing before any signing work starts.
            if (alias == null || alias != null && String.instancehelper_length(String.instancehelper_trim(alias)) == 0) {
                logger.error(" Alias is null");
                throw new InvalidArgumentPassing("alias is null");
            }
            logger.debug(new StringBuilder().append("Alias is ").append(alias).toString());
            logger.info("Alias OK");
            logger.info("Retrieving Private Key from the keystore with the specified alias...");
            org.bouncycastle.cms.CMSSignedDataGenerator CMSSignedDatagen = new org.bouncycastle.cms.CMSSignedDataGenerator();
            logger.info("Retrieving certificate...");
            logger.debug("Adding the signer with the retrived key and certificate..");
            logger.debug(new StringBuilder().append("Algorithm to use for hashing ").append(org.bouncycastle.cms.CMSSignedGenerator.DIGEST_SHA256).toString());
            // Registers one signer that will sign a SHA-256 digest of the content with privateKey
            // and name the given certificate as its signer certificate.
            CMSSignedDatagen.addSigner(privateKey, certificate, org.bouncycastle.cms.CMSSignedGenerator.DIGEST_SHA256);
            logger.info("Adding the signer OK");
            logger.info("Adding the certificate chain..");
            ArrayList certificateList = new ArrayList();
            // Only the first element of certificateChain goes into the store, so an empty array
            // fails here with an index exception.
            certificateList.add(certificateChain[0]);
            logger.info(new StringBuilder().append("Adding the certificate chain into the certstore...").append(certificateList.size()).toString());
            CertStore certificateChainStore;
            try {
                // A "Collection" store simply wraps the list; setup errors become a bare
                // CertStoreException, and the original exception is not attached.
                certificateChainStore = CertStore.getInstance("Collection", new CollectionCertStoreParameters(certificateList));
                if (certificateChainStore != null) {
                    logger.debug("Cert Store OK");
                }
                else {
                    logger.error("Cert Store is null");
                    throw new CertStoreException();
                }
            }
            catch (InvalidAlgorithmParameterException e) {
                logger.error("Error while generating the certstore");
                throw new CertStoreException();
            }
            catch (NoSuchAlgorithmException e) {
                logger.error("Error while generating the certstore");
                throw new CertStoreException();
            }
         
            logger.debug("Adding the cert store...");
            try
            {
                // Embeds the store's certificates in the output so a verifier can find the signer
                // certificate without a separate lookup.
                CMSSignedDatagen.addCertificatesAndCRLs(certificateChainStore);
                logger.info("Adding the cert store OK");
            }
            catch (CMSException e)
            {
                logger.error("Error while adding the cert store");
                throw new CertStoreException();
            }
            logger.info("Checking for to-be-signed(tbs) parameter");
            // This check runs only after the signer and store are set up, so a blank tbs is
            // rejected after that work; the rule matches the alias check.
            if (tbs == null || tbs != null && String.instancehelper_length(String.instancehelper_trim(tbs)) == 0) {
                logger.info("tbs is null or length is 0");
                throw new InvalidArgumentPassing("tbs is null or length is 0");
            }
            logger.info("Tbs is OK");
            // String.getBytes() with no argument uses the platform default charset, so the signed
            // bytes for non-ASCII text depend on that setting.
            CMSProcessableByteArray cmsProcessableArray = new CMSProcessableByteArray(String.instancehelper_getBytes(tbs));
            CMSSignedData signedData;
            try {
                logger.info("Generating the signed data...");
                // With textOrFile true the content is encapsulated inside the signed data; with
                // false the output is a detached signature that carries only the signature and
                // certificates.
                signedData = CMSSignedDatagen.generate(cmsProcessableArray, textOrFile, provider);
                if (signedData != null) {
                    logger.info("Successfully generated signed data");
                }
                else {
                    logger.error("Signed is null");
                    throw new SignatureGenerationFault("Signed Data is null");
                }
            }
            catch (NoSuchAlgorithmException e) {
                logger.error("Could not generate signed Data");
                throw new SignatureGenerationFault("No such algorithm", e);
            }
            catch (CMSException e) {
                logger.error("Could not generate signed Data");
                throw new SignatureGenerationFault("CMS Exception", e);
            }
            logger.info("Signing OK");
            logger.info("Getting the pkcs7 signed bytes..");
            byte[] pkcs7;
            try {
                // getEncoded serialises the whole CMS ContentInfo structure; an IOException here
                // becomes SignatureGenerationFault with the cause kept.
                pkcs7 = signedData.getEncoded();
                if (pkcs7 != null) {
                    logger.info(new StringBuilder().append("length of the pkcs7 data is ").append(pkcs7.Length).toString());
                }
                else {
                    logger.error("pkcs7 data is null");
                    throw new SignatureGenerationFault("pkcs7 data is null");
                }
            }
            catch (IOException e) {
                logger.error("errror while getting pkcs7 bytes from signed data");
                throw new SignatureGenerationFault("IO Exception", e);
            }
         
            string encodedPkcs7;
            // Base64 text of the same bytes, held in a local; the method still returns the binary
            // form.
            encodedPkcs7 = org.apache.commons.codec.binary.Base64.encodeBase64String(pkcs7);
            // Parses the subject DN string back into attribute/value pairs so single attributes
            // can be looked up by OID.
            X509Name principal = new X509Name(certificate.getSubjectDN().getName());
            string recipientCommonName;
            // Takes the first value when the attribute occurs; for subject "CN=A, O=B" this yields
            // "A" here and null for gender.
            if (principal.getValues(org.bouncycastle.asn1.x509.X509Name.CN).size() > 0) {
                recipientCommonName = Object.instancehelper_toString(principal.getValues(org.bouncycastle.asn1.x509.X509Name.CN).get(0));
            }
            else {
                recipientCommonName = null;
            }
            string recipientGender;
            if (principal.getValues(org.bouncycastle.asn1.x509.X509Name.GENDER).size() > 0) {
                recipientGender = Object.instancehelper_toString(principal.getValues(org.bouncycastle.asn1.x509.X509Name.GENDER).get(0));
            }
            else {
                recipientGender = null;
            }
            string recipientNationality;
            if (principal.getValues(org.bouncycastle.asn1.x509.X509Name.COUNTRY_OF_CITIZENSHIP).size() > 0) {
                recipientNationality = Object.instancehelper_toString(principal.getValues(org.bouncycastle.asn1.x509.X509Name.COUNTRY_OF_CITIZENSHIP).get(0));
            }
            else {
                recipientNationality = null;
            }
            string recipientOrg;
            if (principal.getValues(org.bouncycastle.asn1.x509.X509Name.O).size() > 0) {
                recipientOrg = Object.instancehelper_toString(principal.getValues(org.bouncycastle.asn1.x509.X509Name.O).get(0));
            }
            else {
                recipientOrg = null;
            }
            string recipientOrgUnit;
            if (principal.getValues(org.bouncycastle.asn1.x509.X509Name.OU).size() > 0) {
                recipientOrgUnit = Object.instancehelper_toString(principal.getValues(org.bouncycastle.asn1.x509.X509Name.OU).get(0));
            }
            else {
                recipientOrgUnit = null;
            }
            string recipientEmail;
            if (principal.getValues(org.bouncycastle.asn1.x509.X509Name.EmailAddress).size() > 0) {
                recipientEmail = Object.instancehelper_toString(principal.getValues(org.bouncycastle.asn1.x509.X509Name.EmailAddress).get(0));
            }
            else {
                recipientEmail = null;
            }
         
            // Raw encoded bytes, not the Base64 string built above.
            return pkcs7;
        }
    }
}
