/*
 * Signs text content with a certificate from the local machine "MY" store, chosen by serial
 * number. Both GetServiceProviderDG overloads call SignFile: one reads the content from a file
 * path and fills a ref parameter, the other takes content directly and returns the signature.
 * SignFile returns a status text and passes the signature back through its ref parameter. The
 * wrappers discard that status, so their callers see only an empty signature on failure.
 */
using System;
using CAPICOM;

namespace Navigator.Common
{
    public class SignatureGenerator
    {
        
        public static void GetServiceProviderDG(string strFilePath, string strSerialNo, ref string strSignature)
        {
            string strContent = "";

            // ReadFileData is called outside the try, so any exception it raises reaches the
            // caller, unlike signing errors.
            strContent = (string)GenericFunctions.ReadFileData(strFilePath);
            // Cleared first because SignFile assigns the signature only after Sign succeeds.
            strSignature = "";

            try
            {
                SignFile(strContent, strSerialNo, ref strSignature);
            }
            catch (Exception)
            {
            }
        }

        
        public static string GetServiceProviderDG(string strContent, string strSerialNo)
        {
            string strMessage;
            string strSignature = "";

            try
            {

                SignFile(strContent, strSerialNo, ref strSignature);
                strMessage = strSignature;                
            }
            catch (Exception)
            {
                // Still empty here, since Sign is the only step that assigns strSignature.
                strMessage = strSignature;                
            }

            return strMessage;
        }
        
        public static string SignFile(string strContent, string strSerialNo, ref string strSignature)
        {
            // Records the stage reached so the catch can map an exception to a status: 4 while
            // opening the store, 5 while matching certificates, 1 while signing.
            int iStep = 0;
            Store objStore = new Store();
            SignedData objSigned = new SignedData();
            Signer objSigner = new Signer();
            CAPICOM.Attribute objAttribute = new CAPICOM.Attribute();
            Certificate objCert = null;
            Boolean blnFound = false;
            String strErrMsg = "";

            try
            {
                iStep = 4;
                objStore.Open(CAPICOM_STORE_LOCATION.CAPICOM_LOCAL_MACHINE_STORE, "MY", CAPICOM_STORE_OPEN_MODE.CAPICOM_STORE_OPEN_READ_ONLY);                

                Certificates objCerts = (Certificates)objStore.Certificates;

                if (objCerts.Count > 0)
                {
                    iStep = 5;

                    foreach (Certificate objCert_loopVariable in objCerts)
                    {
                        objCert = objCert_loopVariable;
                        // Comparison ignores case, and the first match wins; a null serial number
                        // throws here and is reported as "ERROR READING CERTIFICATES".
                        if (objCert.SerialNumber.ToUpper() == strSerialNo.ToUpper())
                        {
                            objSigner.Certificate = (ICertificate)objCert;
                            blnFound = true;
                            break;
                        }
                    }

                    objCerts = null;
                }

                // An empty store and a store with no matching serial give the same status.
                if (!blnFound)
                {
                    strErrMsg = "NO CERTIFICATES FOUND";
                    string functionReturnValue = strErrMsg;
                    
                    return functionReturnValue;
                }

                iStep = 1;

                objSigned.Content = strContent;

                // Adds the local machine time as an authenticated signing-time attribute.
                objAttribute.Name = CAPICOM_ATTRIBUTE.CAPICOM_AUTHENTICATED_ATTRIBUTE_SIGNING_TIME;
                objAttribute.Value = DateTime.Now;
                objSigner.AuthenticatedAttributes.Add(objAttribute);
                
                // With true as the second argument, CAPICOM creates a detached signature, so the
                // content is not embedded.
                strSignature = objSigned.Sign((ISigner)objSigner, true, CAPICOM_ENCODING_TYPE.CAPICOM_ENCODE_ANY);
                strErrMsg = "SUCCESS";
                
                return strErrMsg;
            }
            catch (Exception ex)
            {
                if (iStep == 4)
                {
                    strErrMsg = "ERROR OPENING STORE";
                    string functionReturnValue = strErrMsg;
                    
                    return functionReturnValue;
                }
                else if (iStep == 5)
                {
                    strErrMsg = "ERROR READING CERTIFICATES";
                    string functionReturnValue = strErrMsg;
                    
                    return functionReturnValue;
                }
                else
                {
                    strErrMsg = "UNREGISTERED_OCX" + ex.ToString();
                    string functionReturnValue = strErrMsg;
                    
                    return functionReturnValue;
                }
                                
            }
        }
    }
      
}
