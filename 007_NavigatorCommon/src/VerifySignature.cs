/*
 * Creates and checks detached CAPICOM signatures over text content and pulls the signer's
 * certificate details out of a verified signature. SignFile finds a certificate by serial number
 * in a current-user store and returns a detached signature through its ref argument. VerifySign
 * and VerifyAndGetCertificateDetails check such a signature against its content. VerifySign reads
 * both from files and reports a message per failing stage, while VerifyAndGetCertificateDetails
 * takes them as strings and returns a CertificateDetails. Each method reports failure through its
 * return value rather than by throwing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Navigator.Common
{
    public class VerifySignature
    {
        /// <summary>
        /// This function is used to verify the signature and authenticate the signer
        /// </summary>
        /// <param name="strISOContentPath"></param>
        /// <param name="strISOSignaturePath"></param>
        /// <returns></returns>
        public static string VerifySign(string strISOContentPath, string strISOSignaturePath, bool bDetached, String strSerialNo)
        {
            // Records the stage reached, so the catch block can choose a message: 1 while reading
            // the content file, 2 while reading the signature file and setting the content, 3
            // while verifying.
            int errorCount = 0;
            string strISOContent = "";
            string strISOSignature = "";
            CAPICOM.SignedData signedData = new CAPICOM.SignedDataClass();
            String strCheck = "";
            String strResult = "";
            try
            {
                // When bDetached is false nothing runs and the method returns an empty string.
                if (bDetached)
                {
                    errorCount = 1;
                    strISOContent = GenericFunctions.ReadFileData(strISOContentPath);
                    errorCount = 2;
                    strISOSignature = GenericFunctions.ReadFileData(strISOSignaturePath);
                    signedData.Content = strISOContent;
                    errorCount = 3;
                    // CAPICOM_VERIFY_SIGNATURE_ONLY checks the signature against the content
                    // without validating the signer's certificate chain.
                    signedData.Verify(strISOSignature, bDetached, CAPICOM.CAPICOM_SIGNED_DATA_VERIFY_FLAG.CAPICOM_VERIFY_SIGNATURE_ONLY);
                    strResult = HiddenStrings.StringTable.GetString(0);
                }
                strCheck = strResult;
            }
            catch (System.Exception ex)
            {
                // For example, a verification failure leaves errorCount at 3 and yields message
                // 296. Only the fallback branch appends the exception text.
                if (errorCount == 3)
                {
                    strResult = HiddenStrings.StringTable.GetString(296);
                }
                else if (errorCount == 2)
                {
                    strResult = HiddenStrings.StringTable.GetString(130);
                }
                else if (errorCount == 1)
                {
                    strResult = HiddenStrings.StringTable.GetString(18);
                }
                else
                {
                    strResult = HiddenStrings.StringTable.GetString(392) + ex.ToString();
                }
                strCheck = strResult;
            }

            return strCheck;
        }

        /// <summary>
        /// This function is used to verify the signature and get the signer's certificate details
        /// </summary>
        /// <param name="strISOContent"></param>
        /// <param name="strISOSignature"></param>
        /// <returns></returns>
        public static CertificateDetails VerifyAndGetCertificateDetails(String strISOContent, String strISOSignature, bool bDetached)
        {
            CertificateDetails certificateDetails = null;
            CAPICOM.SignedData signedData = null;
            CAPICOM.Certificate objCertificate = null;

            // Returns null if the content or signature is rejected, if anything else throws, or if
            // the signature carries no certificates.
            signedData = new CAPICOM.SignedDataClass();
            try
            {
                signedData.Content = strISOContent;
                signedData.Verify(strISOSignature, bDetached, CAPICOM.CAPICOM_SIGNED_DATA_VERIFY_FLAG.CAPICOM_VERIFY_SIGNATURE_ONLY);
                if (signedData.Certificates.Count > 0)
                {
                    // CAPICOM collections are indexed from 1, so this takes the first certificate
                    // in the signed data.
                    objCertificate = (CAPICOM.Certificate)signedData.Certificates[1];
                    certificateDetails = new CertificateDetails(objCertificate.IssuerName, objCertificate.SerialNumber, objCertificate.SubjectName, objCertificate.Thumbprint);
                }
            }
            catch (System.Exception)
            {
            }

            return certificateDetails;
        }

        /// <summary>
        /// This function is used to sign the data
        /// </summary>
        /// <param name="strContent"></param>
        /// <param name="strSerialNo"></param>
        /// <param name="strSignature"></param>
        /// <returns></returns>
        public static string SignFile(String strContent, String strSerialNo, ref String strSignature)
        {
            CAPICOM.Store objStore = new CAPICOM.StoreClass();
            CAPICOM.SignedData signedData = new CAPICOM.SignedDataClass();
            CAPICOM.Signer signer = new CAPICOM.SignerClass();
            CAPICOM.Attribute attribute = new CAPICOM.AttributeClass();
            CAPICOM.Certificates objCertificates = null;
            CAPICOM.Certificate objCertificate = null;
            string strMsg = "";
            try
            {
                // Opens a named certificate store of the current user, read-only, so the private
                // key of the chosen certificate can be used but the store cannot change.
                objStore.Open(CAPICOM.CAPICOM_STORE_LOCATION.CAPICOM_CURRENT_USER_STORE, HiddenStrings.StringTable.GetString(420), CAPICOM.CAPICOM_STORE_OPEN_MODE.CAPICOM_STORE_OPEN_READ_ONLY);
                objCertificates = objStore.Certificates;
                Boolean bFlag = false;

                if (objCertificates.Count > 0)
                {
                    foreach (CAPICOM.Certificate objCertificateTemp in objCertificates)
                    {
                        // Serial numbers are compared case-insensitively and the first match wins.
                        // A null strSerialNo throws here and is reported as the general failure
                        // message.
                        if (objCertificateTemp.SerialNumber.ToUpper() == strSerialNo.ToUpper())
                        {
                            objCertificate = objCertificateTemp;
                            bFlag = true;
                            break;
                        }
                    }
                }
                // With no match the method returns early and strSignature keeps its incoming
                // value.
                if (bFlag == false)
                {
                    strMsg = HiddenStrings.StringTable.GetString(428);
                    return strMsg;
                }

                objCertificates = null;
                signedData.Content = strContent;
                // The signing time, taken from the local clock, is added as an authenticated
                // attribute, so it is covered by the signature.
                attribute.Name = CAPICOM.CAPICOM_ATTRIBUTE.CAPICOM_AUTHENTICATED_ATTRIBUTE_SIGNING_TIME;
                attribute.Value = System.DateTime.Now;
                signer.Certificate = objCertificate;
                signer.AuthenticatedAttributes.Add(attribute);
                // The true argument makes the signature detached: it omits the content, which must
                // be supplied again as signedData.Content when verifying with bDetached set.
                strSignature = signedData.Sign(signer, true, CAPICOM.CAPICOM_ENCODING_TYPE.CAPICOM_ENCODE_ANY);
                strMsg = HiddenStrings.StringTable.GetString(564);
            }

            catch (System.Exception)
            {
                // Any exception from opening the store or signing ends up here, and strSignature
                // is then left unassigned.
                strMsg = HiddenStrings.StringTable.GetString(582);
            }
            return strMsg;
        }

    }

    /// <summary>
    /// Holds the issuer, serial number, subject and thumbprint of a signer certificate. The issuer
    /// and subject are reduced to selected name parts when the object is built.
    /// </summary>
    public class CertificateDetails
    {
        private string certificateIssuerName;
        private string certificateSerialNumber;
        private string certificateSubjectName;
        private string certificateThumbPrint;
        /// <summary>
        /// Constuctor
        /// </summary>
        /// <param name="issuerName"></param>
        /// <param name="serialNumber"></param>
        /// <param name="subjectName"></param>
        /// <param name="thumbPrint"></param>
        public CertificateDetails(string issuerName, string serialNumber, string subjectName, string thumbPrint)
        {
            certificateIssuerName = String.Empty;
            certificateSerialNumber = String.Empty;
            certificateSubjectName = String.Empty;
            certificateThumbPrint = String.Empty;
            // The serial number and thumbprint are stored as given. The issuer and subject are
            // filtered by GetDisplayNameOfDN, which throws if either is null.
            certificateIssuerName = GetDisplayNameOfDN(issuerName);
            certificateSerialNumber = serialNumber;
            certificateSubjectName = GetDisplayNameOfDN(subjectName);
            certificateThumbPrint = thumbPrint;
        }
        /// <summary>
        /// This function is used to split Display Name of Issuer and Subject Name
        /// </summary>
        /// <param name="strdisplayNameOfDN"></param>
        /// <returns></returns>
        private string GetDisplayNameOfDN(String strdisplayNameOfDN)
        {
            string[] arrDisplayNames;
            string strDisplayName;
            int Idx;

            // Splits the distinguished name on every comma, so a value that itself contains a
            // comma is broken across parts.
            arrDisplayNames = strdisplayNameOfDN.Split(",".ToCharArray());
            strDisplayName = String.Empty;

            for (Idx = 0; Idx < arrDisplayNames.Length; Idx++)
            {
                // Only parts whose trimmed text starts with string 724 are kept. Matching parts
                // are joined with no separator, and the result is empty if none match.
                if (arrDisplayNames[Idx].Trim().StartsWith(HiddenStrings.StringTable.GetString(724)))
                {
                    // If a part has no "OID.", IndexOf gives -1, so Remove(0, 0) keeps the whole
                    // untrimmed part. Otherwise everything before the character after the 'O' of
                    // "OID." is removed.
                    strDisplayName += arrDisplayNames[Idx].Remove(0, arrDisplayNames[Idx].IndexOf("OID.") + 1);
                }
            }
            return strDisplayName;
        }

        /// <summary>
        /// Property for issuer name
        /// </summary>
        public string IssuerName
        {
            get { return certificateIssuerName; }
            // Setters allow the filtered values from the constructor to be overwritten later.
            set { certificateIssuerName = value; }
        }

        /// <summary>
        /// Property for serial number
        /// </summary>
        public string SerialNumber
        {
            get { return certificateSerialNumber; }
            set { certificateSerialNumber = value; }
        }

        /// <summary>
        /// Property for subject name
        /// </summary>
        public string SubjectName
        {
            get { return certificateSubjectName; }
            set { certificateSubjectName = value; }
        }

        /// <summary>
        /// Property for Thumb Print
        /// </summary>
        public string ThumbPrint
        {
            get { return certificateThumbPrint; }
            set { certificateThumbPrint = value; }
        }
    }
}
