using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Pritatro.Common.LegacyCustomException;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;

namespace Pritatro.Security.SamlTokenComponent
{
    /// <summary>
    /// The SAML base certificate utility class.
    /// </summary>
    public static class SamlTokenCertificateUtility
    {
        /// <summary>
        /// Compared with X509Certificate2.Issuer by exact string equality, so the order, spacing
        /// and case of these names must match the form the certificate reports. The two constants
        /// list their parts in different orders.
        /// </summary>
        private const string TORLALIO_ROOT_ISSUER = "CN=Pritatro_Solutions_Default_COMMON_CPS_CA, O=Pritatro_Solutions Inc, C=US";
        private const string TORLALIO_ENTITY_ISSUER = "C=US, O=Pritatro_Solutions_LMR, CN=Pritatro_Solutions_Default_COMMON_CPS_IM_CA";

        /// <summary>
        /// Both file names are joined to the same directory. The seed file is unprotected first,
        /// and everything used to read the password file comes from it.
        /// </summary>
        private const string EncryptedPswdFile = "aptDpCfg.info";
        private const string EncryptedSeedFile = "aptDp.info";

        /// <summary>
        /// Gets the client certificate password from the protected data files
        /// </summary>
        /// <param name="dir">path containing "aptDpCfg.info" and "aptDp.info"</param>
        /// <returns>the password, or null if it could not be retrieved</returns>
        internal static SecureString GetClientCertPassword(string dir)
        {
            SecureString retPswd = null;  // return var
            string encryptedPath = null, seedPath = null;  // paths to files that contain encrypted data
            byte[] encryptedPasswordBytes = null, seedDataBytes = null; // encrypted seed data (input)
            byte[] salt = null, saltBytes = null, pwdKey = null, newSeedBytes = null, encryptedUpdateBytes = null, pwdBytes = null; // temporary working vars

            // A null, empty or missing directory throws. Only failures after both files are found
            // come back as null.
            if ((!string.IsNullOrEmpty(dir)) && (Directory.Exists(dir)))
            {
                // Adds the separator only when missing, so "C:\cfg" and "C:\cfg\" both give
                // "C:\cfg\aptDpCfg.info".
                if (dir[(dir.Length - 1)] != '\\')
                {
                    encryptedPath = dir + "\\" + EncryptedPswdFile;
                    seedPath = dir + "\\" + EncryptedSeedFile;
                }
                else
                {
                    encryptedPath = dir + EncryptedPswdFile;
                    seedPath = dir + EncryptedSeedFile;
                }
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.SAMLGetClientCertPasswordDirNotFound);
            }

            // These checks sit outside the try, so a missing file throws instead of being turned
            // into a null return.
            if (!File.Exists(encryptedPath))
            {
                throw new LegacyCommonException(CommonErrorCode.SAMLGetClientCertPasswordDirNotFound, String.Format(CultureInfo.InvariantCulture, "enc data path not found: {0}", encryptedPath));
            }
            if (!File.Exists(seedPath))
            {
                throw new LegacyCommonException(CommonErrorCode.SAMLGetClientCertPasswordDirNotFound, String.Format(CultureInfo.InvariantCulture, "seed file not found {0}", seedPath));
            }

            // Any exception in this block is caught and ends in a null return. That includes a
            // DPAPI failure on files protected on another machine, since LocalMachine scope ties
            // the data to the machine.
            try
            {
                // The seed file is unprotected with no entropy. Its plain bytes become the HMAC
                // key below.
                encryptedPasswordBytes = GetDataFromFile(seedPath);
                seedDataBytes = ProtectedData.Unprotect(encryptedPasswordBytes, null, DataProtectionScope.LocalMachine);

                // NOTE: salt is not secret, its purpose is to "mix" the data with HMAC, so as to make it more difficult to pattern match
                saltBytes = Encoding.UTF8.GetBytes("{E39F9128-307E-44EE-BE6D-140C594AA61A}");

                // The same keyed HMAC derives both the salt and the final entropy, so both depend
                // on the seed.
                using (HMACSHA256 hashAlgorithm = new HMACSHA256(seedDataBytes))
                {
                    // An HMACSHA256 output is always 32 bytes, which fixes the split point of the
                    // two loops below.
                    salt = hashAlgorithm.ComputeHash(saltBytes);

                    // Create new byte array for use as encryption key
                    pwdKey = new byte[seedDataBytes.Length];
                    Array.Copy(seedDataBytes, pwdKey, seedDataBytes.Length);

                    //    apply bitwise OR for bytes in salt array with first 32 bytes (256 bits) of encryption key 
                    //    apply bitwise OR for bytes in salt array with next 32 bytes (256 bits) of encryption key 
                    for (int i = 0; i < salt.Length; i++)
                    {
                        // The seed must be at least 32 bytes, or this index throws and the method
                        // returns null. Example: key byte 0x40 with salt byte 0x05 gives
                        // 0x40|0x05|0x01 = 0x45.
                        pwdKey[i] = (byte)(salt[i] | pwdKey[i] | 0x01);
                    }
                    for (int i = salt.Length; i < pwdKey.Length; i++)
                    {
                        // The salt index restarts at 0, so a seed longer than 64 bytes throws
                        // here. Bytes 32 and up also get bit 0x02 forced on.
                        pwdKey[i] = (byte)(pwdKey[i] | salt[i - salt.Length] | 0x02);
                    }

                    // This hash is the optional entropy for the second Unprotect. Any change to
                    // the derivation above makes existing password files unreadable.
                    newSeedBytes = hashAlgorithm.ComputeHash(pwdKey);
                    encryptedUpdateBytes = GetDataFromFile(encryptedPath);
                    pwdBytes = ProtectedData.Unprotect(encryptedUpdateBytes, newSeedBytes, DataProtectionScope.LocalMachine);

                    // The unprotected password bytes are decoded as UTF-8.
                    char[] updateBytesAsChar = Encoding.UTF8.GetChars(pwdBytes);

                    retPswd = new SecureString();
                    foreach (char ch in updateBytesAsChar)
                    {
                        retPswd.AppendChar(ch);
                    }
                    // Read-only, so callers cannot change the returned password.
                    retPswd.MakeReadOnly();

                    // Clears the plain char copy; the SecureString holds its own copy.
                    Array.Clear(updateBytesAsChar, 0, updateBytesAsChar.Length);
                }
            }
            catch (Exception dx)
            {
                Console.WriteLine("Error Retrieving data: " + dx.Message);
            }
            finally
            {
                // Runs on success and failure alike. ZeroOut ignores the null buffers left by
                // steps that never ran.
                ZeroOut(encryptedPasswordBytes);
                ZeroOut(seedDataBytes);
                ZeroOut(saltBytes);
                ZeroOut(salt);
                ZeroOut(pwdKey);
                ZeroOut(newSeedBytes);
                ZeroOut(encryptedUpdateBytes);
                ZeroOut(pwdBytes);
            }

            return retPswd;
        }

        private static void ZeroOut(Array data)
        {
            if (data != null && data.Length > 0)
            {
                Array.Clear(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Reads the whole file. A missing path throws ArgumentOutOfRangeException; read errors are
        /// wrapped in LegacyCommonException.
        /// </summary>
        private static byte[] GetDataFromFile(String path)
        {
            byte[] data = null;
            if (File.Exists(path))
            {
                try
                {
                    using (FileStream fileStream = new FileStream(path, FileMode.Open, System.IO.FileAccess.Read))
                    {
                        using (BinaryReader reader = new BinaryReader(fileStream))
                        {
                            // The length is cast to int, so the whole file is read in a single
                            // call.
                            data = reader.ReadBytes((int)fileStream.Length);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new LegacyCommonException(CommonErrorCode.SAMLFileError, "Error while processing certificate file.", ex);
                }
            }
            else
            {
                throw new ArgumentOutOfRangeException("path", string.Format(CultureInfo.InvariantCulture, "The file path does not exist! {0}", path));
            }
            return data;

        }

        /// <summary>
        /// This method checks if certificate can added to the desired cert store.
        /// </summary>
        /// <param name="storeLocation"></param>
        /// <param name="storeName"></param>
        /// <param name="cert"></param>
        /// <returns></returns>
        private static bool CanAddCertificateToStore(StoreLocation storeLocation, StoreName storeName, X509Certificate2 cert, bool forceReplace)
        {
            // True when no certificate with the same CN blocks the add. Side effect: older
            // vendor-issued certificates with that CN are removed from the store here.
            bool canAddToStore = true;

            String commonName = GetCNfromDN(cert.SubjectName);
            // FindBySubjectName matches substrings, so each result is checked again for an exact
            // CN match.
            X509Certificate2Collection existingCertList = GetCertificatesFromStore(storeLocation, storeName, X509FindType.FindBySubjectName, commonName);

            if (existingCertList != null && (existingCertList.Count > 0))
            {
                X509Certificate2Enumerator existingCertListEnum = existingCertList.GetEnumerator();
                while (existingCertListEnum.MoveNext())
                {
                    X509Certificate2 existingCert = existingCertListEnum.Current;
                    // Verify if has common name we are looking for
                    if (GetCNfromDN(existingCert.SubjectName) == commonName)
                    {
                        // Verify if this is Torlalio root certificate
                        if (existingCert.Issuer == TORLALIO_ROOT_ISSUER ||
                            existingCert.Issuer == TORLALIO_ENTITY_ISSUER)
                        {
                            /// Check if certificate has the same thubmprint or has later validity 
                            /// of the certificate
                            if ((forceReplace == true) ||
                                (existingCert.Thumbprint != cert.Thumbprint && (existingCert.NotBefore < cert.NotBefore)))
                            {
                                // Runs when forceReplace is set, even for an identical thumbprint,
                                // or when the stored certificate is older. A later match in the
                                // loop can still return false, and removals made earlier are not
                                // undone.
                                RemoveCertificateToStore(storeLocation, storeName, existingCert); /// need to update the certificate                            
                            }
                            else
                            {
                                // Also reached for an identical thumbprint. A non-vendor
                                // certificate with the same CN blocks the add even with
                                // forceReplace.
                                canAddToStore = false; /// it has same certificate cannot add                          
                            }
                        }
                        else
                        {
                            // This is not Torlalio certificate
                            canAddToStore = false;
                        }
                    }
                }
            }

            return canAddToStore;
        }

        /// <summary>
        /// This method get certificates from the store.
        /// </summary>
        /// <param name="storeLocation"></param>
        /// <param name="storeName"></param>
        /// <param name="findType"></param>
        /// <param name="findValue"></param>
        /// <returns></returns>
        public static X509Certificate2Collection GetCertificatesFromStore(StoreLocation storeLocation, StoreName storeName, X509FindType findType, String findValue)
        {
            X509Certificate2Collection retCert = null;
            X509Store store = new X509Store(storeName, storeLocation);
            try
            {
                store.Open(OpenFlags.ReadOnly);
                // validOnly is false, so expired or untrusted certificates are returned too.
                retCert = store.Certificates.Find(findType, findValue, false);
            }
            finally
            {
                store.Close();
            }
            return retCert;
        }

        /// <summary>
        /// This method extract CommonName from the Distinguished Name of the certificate.
        /// </summary>
        /// <param name="dn"></param>
        /// <returns></returns>
        public static String GetCNfromDN(X500DistinguishedName dn)
        {
            // "CN=Foo, O=Bar, C=US" gives "Foo". Returns null when there is no CN part, and the
            // last CN wins when there are several. A CN value containing a comma comes back cut at
            // the comma.
            String cn = null;

            //Split String with ','
            string[] dnArray = dn.Name.Split(new Char[] { ',' });

            if (dnArray != null)
            {
                for (int i = 0; i < dnArray.Length; i++)
                {
                    String innerString = dnArray[i].Trim();
                    // Find the CN
                    if (innerString.StartsWith("CN", StringComparison.Ordinal))
                    {
                        int index = innerString.IndexOf("=", StringComparison.Ordinal);
                        // Without an '=', IndexOf gives -1 and the whole trimmed part is returned.
                        cn = innerString.Substring(index + 1).Trim();
                    }
                }
            }
            return cn;
        }

        /// <summary>
        /// This method imports Certificate into the certificate store.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="psw"></param>
        /// <param name="strStoreLocation"></param>
        /// <param name="strStoreName"></param>
        /// <param name="forceReplace"></param>
        public static String ImportCertificateToStore(String fileName, SecureString psw, String strStoreLocation, String strStoreName, bool forceReplace)
        {
            // Names match case-insensitively. If either name is unknown, nothing is imported and
            // an empty string is returned.
            object storeLocationObj = ParseEnum(typeof(StoreLocation), strStoreLocation);
            object storeNameObj = ParseEnum(typeof(StoreName), strStoreName);
            string commonName = string.Empty;
            if (storeLocationObj != null && storeNameObj != null)
            {
                StoreLocation storeLocation = (StoreLocation)storeLocationObj;
                StoreName storeName = (StoreName)storeNameObj;

                // Without PersistKeySet the private key would be deleted when cert is disposed,
                // leaving the stored certificate without its key.
                X509KeyStorageFlags keyStorageFlag = X509KeyStorageFlags.PersistKeySet;

                using (X509Certificate2 cert = new X509Certificate2(fileName, psw, keyStorageFlag))
                {
                    // Get Common Name from the cert.
                    commonName = GetCNfromDN(cert.SubjectName);

                    // Existing certificates may already have been removed by this call before the
                    // add.
                    if (CanAddCertificateToStore(storeLocation, storeName, cert, forceReplace))
                    {
                        X509Store store = new X509Store(storeName, storeLocation);
                        try
                        {
                            // Open the desired store.
                            store.Open(OpenFlags.ReadWrite);
                            store.Add(cert);
                        }
                        finally
                        {
                            store.Close();
                        }
                    }
                }
            }
            // The CN is returned whether or not the certificate was added.
            return commonName;
        }

        /// <summary>
        /// Get the certificate name from the Certificate subject Name
        /// </summary>
        /// <param name="subjectName"></param>
        /// <returns></returns>
        private static String GetCertificateName(String subjectName)
        {
            // Only letters match, so "CN=Abc1, O=X" gives "Abc". No match gives "".
            Match m = Regex.Match(subjectName, @"CN=[A-Za-z]+");
            if (m.Success)
            {
                return m.Value.Replace("CN=", "");
            }
            return "";
        }

        /// <summary>
        /// This method checks if there is Customer certificate in the store. 
        /// This checks that the Issuer is not Torlalio.
        /// </summary>
        /// <param name="storeLocation"></param>
        /// <param name="storeName"></param>
        /// <param name="commonName"></param>
        /// <returns></returns>
        public static bool IsCustomerCertificateInStore(StoreLocation storeLocation, StoreName storeName, String commonName)
        {
            // True when any certificate with exactly this CN has an issuer that is neither vendor
            // issuer string.
            bool retVal = false;
            X509Store store = new X509Store(storeName, storeLocation);
            try
            {
                store.Open(OpenFlags.ReadOnly);
                X509Certificate2Collection certColl = store.Certificates.Find(X509FindType.FindBySubjectName, commonName, false);

                if (certColl != null && (certColl.Count > 0))
                {
                    X509Certificate2Enumerator certCollEnum = certColl.GetEnumerator();
                    while (certCollEnum.MoveNext())
                    {
                        X509Certificate2 existingCert = certCollEnum.Current;
                        // Verify if has common name we are looking for
                        if (GetCNfromDN(existingCert.SubjectName) == commonName)
                        {
                            // Verify if this is not Torlalio certificate
                            if (existingCert.Issuer != TORLALIO_ROOT_ISSUER &&
                                existingCert.Issuer != TORLALIO_ENTITY_ISSUER)
                            {
                                retVal = true;
                            }
                        }
                    }
                }
            }
            finally
            {
                store.Close();
            }
            return retVal;
        }
        /// <summary>
        /// This method find the certificate in the certificate store.
        /// </summary>
        /// <param name="storeLocation"></param>
        /// <param name="storeName"></param>
        /// <param name="findType"></param>
        /// <param name="findValue"></param>
        /// <returns></returns>
        public static bool IsCertificateInStore(StoreLocation storeLocation, StoreName storeName, X509FindType findType, String findValue)
        {
            bool isCertFound = false;
            X509Store store = new X509Store(storeName, storeLocation);
            try
            {
                store.Open(OpenFlags.ReadOnly);
                // validOnly is false, so expired certificates also count as found.
                isCertFound = store.Certificates.Find(findType, findValue, false).Count > 0;
            }
            catch (Exception e)
            {
                Console.WriteLine("==IsCertificateInStore==" + e.Message);
                // A bare throw keeps the original stack trace.
                throw;
            }
            finally
            {
                store.Close(); // close the store in any case
            }

            return isCertFound;
        }
        /// <summary>
        /// This method removes the certificate from the certificate store.
        /// </summary>
        /// <param name="storeLocation"></param>
        /// <param name="storeName"></param>
        /// <param name="cert"></param>
        public static void RemoveCertificateToStore(StoreLocation storeLocation, StoreName storeName, X509Certificate2 cert)
        {
            // A null certificate leaves the store untouched.
            if (cert != null)
            {
                X509Store store = new X509Store(storeName, storeLocation);
                try
                {
                    store.Open(OpenFlags.ReadWrite);
                    store.Remove(cert);
                }
                finally
                {
                    store.Close();
                }
            }
        }
        /// <summary>
        /// This method converts String value to Enum.
        /// </summary>
        /// <param name="T"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static object ParseEnum(Type T, String name)
        {
            // Case-insensitive match on enum names only. "localmachine" gives
            // StoreLocation.LocalMachine; a numeric string or an unknown name gives null.
            object ret = null;
            foreach (string t in Enum.GetNames(T))
            {
                if (String.Equals(t, name, StringComparison.OrdinalIgnoreCase))
                {
                    ret = Enum.Parse(T, t);
                }
            }
            return ret;
        }
    }
}
