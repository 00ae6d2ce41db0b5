using System;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Diagnostics;

namespace Pritatro.Security.APTCertUtility
{

	/// <summary>
    /// Utility class for importing and exporting certificates.
	/// </summary>
	public class APTCertUtility
	{
        /// <summary>
        /// Compared as exact strings with X509Certificate2.Issuer, so attribute order and spacing
        /// must match that text; the four constants do not share one order.
        /// </summary>
        private const string ROOT_ISSUER = "CN=Pritatro_Solutions_Default_COMMON_CPS_CA, O=Pritatro_Solutions Inc, C=US";
        private const string ENTITY_ISSUER = "C=US, O=Pritatro_Solutions_LMR, CN=Pritatro_Solutions_Default_COMMON_CPS_IM_CA";
        private const string ROOT_ISSUER_256 = "CN=Pritatro_Solutions_Default_CommonCPS_CA_sha256RSA, O=Pritatro_Solutions Inc, C=US";
        private const string ENTITY_ISSUER_256 = "C=US, O=Pritatro_Solutions Inc, CN=Default_COMMON_CPS_IM_CA_sha256RSA";

		/// <summary>
        /// Imports a certificate into the specified store.
        /// </summary>
        /// <param name="fileName">The fully qualified pathame of the certificate file.</param>
        /// <param name="storeLocation">The storeLocation to import the certificate to - 'currentUser' or 'localMachine' (case-insensitive).</param>
        /// <param name="storeName">The storeName to import the certificate to.</param>
		public static void ImportCertificateToStore(string fileName, SecureString psw, string strStoreLocation, string strStoreName)
		{
			object storeLocation = ParseEnum(typeof(StoreLocation), strStoreLocation);
			object storeName = ParseEnum(typeof(StoreName), strStoreName);

            if (storeLocation != null && storeName != null)
            {
				StoreLocation loc = (StoreLocation) storeLocation;
				StoreName name = (StoreName) storeName;
				X509Certificate2 cert = new X509Certificate2(fileName, psw, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet);
				// Must run before Add, because it may remove older copies of the same certificate
				// from this store.
				if (CanAddCertificateToStore(loc, name, cert))
				{
					X509Store store = new X509Store(name, loc);
					try
					{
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

		/// <summary>
		/// Same rules as the file overload, for PFX bytes already in memory.
		/// </summary>
		public static void ImportCertificateToStore(byte[] rawData, SecureString psw, string strStoreLocation, string strStoreName)
		{
			object storeLocation = ParseEnum(typeof(StoreLocation), strStoreLocation);
			object storeName = ParseEnum(typeof(StoreName), strStoreName);

            if (storeLocation != null && storeName != null)
            {
				StoreLocation loc = (StoreLocation) storeLocation;
				StoreName name = (StoreName) storeName;
				X509Certificate2 cert = new X509Certificate2(rawData, psw, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet);
				if (CanAddCertificateToStore(loc, name, cert))
				{
					X509Store store = new X509Store(name, loc);
					try
					{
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

		/// <summary>
		/// May remove older matching certificates while scanning, before the final answer is known.
		/// A later same-name certificate can still make it return false.
		/// </summary>
		public static bool CanAddCertificateToStore(StoreLocation storeLocation, StoreName storeName, X509Certificate2 cert)
        {
			// See if there are any certificates in the store that match the SubjectName of the certificate
			// that we are attempting to add.  If so then...
			// 1) if the existing certificate issuer matches the current CPS Entity Issuer DN, then replace
			//    it if the existing one is older than the one to be added.
            // 2) if the existing certificate issuer matches the current CPS Root Issuer DN, then replace
            //    it if the existing one is older than the one to be added.

			bool canAdd = true;
			string certName = GetCNfromDN(cert.SubjectName);

			// Obtain all certs from the store that match the subjectName
			X509Certificate2Collection certs = GetCertificatesFromStore(storeLocation, storeName, X509FindType.FindBySubjectName, certName);			

			if (certs != null && certs.Count > 0)
			{
				X509Certificate2Enumerator enums = certs.GetEnumerator();
				X509Certificate2 currentCert = null;

				while (enums.MoveNext())
				{
					currentCert = enums.Current;

					// FindBySubjectName matches substrings, so exact CN equality filters out names
					// that only contain certName.
					if (GetCNfromDN(currentCert.SubjectName) == certName)
					{
						// Since we have to support both SHA1 and SHA256 certificates, we need to compare issuers to both the SHA1 and SHA256 issuers
						// Check SHA1 issuers
						if (currentCert.Issuer == ROOT_ISSUER || currentCert.Issuer == ENTITY_ISSUER)
						{
							// If thumbprint is different then the two certificates are different.  Replace the old cert
							// with the new one if it is newer.
							if (currentCert.Thumbprint != cert.Thumbprint && currentCert.NotBefore < cert.NotBefore)
							{
								// Remove the old certificate
								RemoveCertificateToStore(storeLocation, storeName, currentCert);
							}
							else
							{
								canAdd = false; // Don't add if the new certificate is not newer than the old one
							}
						}
						// Check SHA256 issuers and behave the same way as SHA1
						else if (currentCert.Issuer == ROOT_ISSUER_256 || currentCert.Issuer == ENTITY_ISSUER_256)
						{
							if (currentCert.Thumbprint != cert.Thumbprint && currentCert.NotBefore < cert.NotBefore)
							{
								RemoveCertificateToStore(storeLocation, storeName, currentCert);
							}
							else
							{
								canAdd = false;
							}
						}
						else
						{
							// The same CN from any other issuer always blocks the add.
							canAdd = false;
						}
					}
				}
			} 

			return canAdd;
        }

        /// <summary>
        /// Searches a Windows certificate store using the find criteria supplied by the user.
        /// </summary>
        /// <param name="storeLocation">The storeLocation to search - 'currentUser' or 'localMachine' (case-insensitive).</param>
        /// <param name="storeName">The storeName to search.</param>
		/// <param name="findType">The type of certificate search to perform.  See "X509FindType" for valid search types.</param>
		/// <param name="findValue">The search criteria.</param>
        /// <returns>bool</returns>
        public static bool IsCertificateInStore(StoreLocation storeLocation, StoreName storeName, X509FindType findType, string findValue)
        {
            bool retval = false;
            X509Store store = new X509Store(storeName, storeLocation);
            try
            {
                store.Open(OpenFlags.ReadOnly);
                // validOnly is false, so expired or untrusted certificates also count.
                retval = store.Certificates.Find(findType, findValue, false).Count > 0;
            }
            finally
            {
                store.Close();
            }

            return retval;
        }

        /// <summary>
        /// Removes a certificate (based on searching on the certs 'Subject Name') from the specified certificate store.
        /// </summary>
        /// <param name="subjectName">The 'subject name' of the certificate to be removed.</param>
        /// <param name="strStoreLocation">The storeLocation to remove the certificate from</param>
        /// <param name="strStoreName">The storeName to remove the certificate from.</param>
        public static void RemoveCertificateToStore(string subjectName, string strStoreLocation, string strStoreName)
        {
            object storeLocation = ParseEnum(typeof(StoreLocation), strStoreLocation);
            object storeName = ParseEnum(typeof(StoreName), strStoreName);

            if (storeLocation != null && storeName != null)
            {
				StoreLocation loc = (StoreLocation) storeLocation;
				StoreName name = (StoreName) storeName;

                X509Certificate2Collection certs = GetCertificatesFromStore(loc, name, X509FindType.FindBySubjectName, subjectName);
                if (certs != null && certs.Count > 0)
                {
					// Open the store
					X509Store store = new X509Store(name, loc);
                    try
                    {
                        store.Open(OpenFlags.ReadWrite);

						// Loop through each cert to look for matching SubjectName and Issuer. If found, remove it.
						X509Certificate2Enumerator enums = certs.GetEnumerator();
						X509Certificate2 cert;
						while (enums.MoveNext())
						{
							cert = enums.Current;
							if (GetCNfromDN(cert.SubjectName) == subjectName)
							{
								if (cert.Issuer == ROOT_ISSUER || cert.Issuer == ENTITY_ISSUER)
								{
									store.Remove(cert);
								}
								else if (cert.Issuer == ROOT_ISSUER_256 || cert.Issuer == ENTITY_ISSUER_256)
								{
									store.Remove(cert);
								}
							}
						}
                    }
                    finally
                    {
                        store.Close();
                    }
				}
            }
        }

        /// <summary>
        /// Retrieves a certificate from the specified location and store based on user-input search criteria.
        /// </summary>
        /// <returns>X509Certificate2</returns>
        public static X509Certificate2 GetCertificateFromStore(StoreLocation storeLocation, StoreName storeName, X509FindType findType, string findValue)
        {
			X509Certificate2 cert = null;
            X509Store store = new X509Store(storeName, storeLocation);
            try
            {
                
                store.Open(OpenFlags.ReadOnly);
                X509Certificate2Collection certs = store.Certificates.Find(findType, findValue, false);
                if (certs != null && certs.Count > 0)
                {
                    // Returns the first match in store order, or null when none match.
                    cert = certs[0];
                }
            }
            finally
            {
                store.Close();
            }

            return cert;
        }

		/// <summary>
        /// Retrieves a certificate collection from the specified location and store based on user-input search criteria.
        /// </summary>
        /// <returns>X509CertificateCollection</returns>
        public static X509Certificate2Collection GetCertificatesFromStore(StoreLocation storeLocation, StoreName storeName, X509FindType findType, string findValue)
        {
			X509Certificate2Collection collection = null;
            X509Store store = new X509Store(storeName, storeLocation);
            try
            {
                
                store.Open(OpenFlags.ReadOnly);
                collection = store.Certificates.Find(findType, findValue, false);
            }
            finally
            {
                store.Close();
            }

            return collection;
        }

		/// <summary>
        /// Removes a certificate from the specified location and store based on user-input certificate.
        /// </summary>
        public static void RemoveCertificateToStore(StoreLocation storeLocation, StoreName storeName, X509Certificate2 cert)
        {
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
        /// Grants read permissions for the account specified by 'account' to the private key of the certificate specified by 'subjectName'.
        /// </summary>
        /// <param name="subjectName">The subject name of the certificate.</param>
        /// <param name="strStoreLocation">The storeLocation holding the certificate.</param>
        /// <param name="strStoreName">The storeName holding the certificate.</param>
        /// <param name="account">The account to grant read permission to.</param>
        public static void GrantReadPermission(string subjectName, string strStoreLocation, string strStoreName, string account)
        {
			string keyFileName = null;
			string keyFilePathAndName = null;

            try
            {
                object storeLocation = ParseEnum(typeof(StoreLocation), strStoreLocation);
                object storeName = ParseEnum(typeof(StoreName), strStoreName);

                if (storeLocation != null && storeName != null)
                {
				    StoreLocation loc = (StoreLocation) storeLocation;
				    StoreName name = (StoreName) storeName;
				    X509Certificate2 cert = GetCertificateFromStore(loc, name, X509FindType.FindBySubjectName, subjectName);
            
				    if (cert != null)
				    {
					    APTCertFile certFile = new APTCertFile();
					    keyFileName = certFile.GetKeyFileName(cert);
					    keyFilePathAndName = certFile.GetKeyFileDirectory(keyFileName) + @"\" + keyFileName;

                        // An account containing a double quote is refused, because it would end
                        // the quoted argument early.
                        if (!string.IsNullOrEmpty(keyFilePathAndName) && (account == null || account.IndexOf('"') < 0))
                        {
                            ProcessStartInfo info = new ProcessStartInfo(Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\cacls.exe");
                            info.CreateNoWindow = false;
                            info.UseShellExecute = false;
                            info.WindowStyle = ProcessWindowStyle.Minimized;
                            // Example: "C:\Keys\abc" /E /G "NETWORK SERVICE":R.
                            info.Arguments = "\"" + keyFilePathAndName + "\"" + " /E /G " + "\"" + account + "\":R"; // The quotes are important, the file path may have spaces in it.

					        Process process = Process.Start(info);
					        // Waits so the ACL change is in place before the method returns.
					        process.WaitForExit();
					        process.Close();
                        }
				    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("Permission could not be granted: " + ex.Message);
            }
        }

        /// <summary>
        /// Performs a case-insensitive check to see if the input 'name' is an element of the input 'enum' type.
        /// </summary>
        /// <param name="T">The 'enum' to search.</param>
        /// <param name="name">A string containing the enumeration to search for.</param>
        /// <returns>A reference to the enumeration if found; otherwise 'null'.</returns>
        public static object ParseEnum(Type T, string name)
        {
            object val = null;
            foreach (string s in Enum.GetNames(T))
            {
                if (String.Compare(s, name, true) == 0)
                {
                    val = Enum.Parse(T, s);
                }
            }
            return val;
        }

		/// <summary>
		/// Splits on commas, so a CN containing an escaped comma is cut short. With several CN
		/// parts the last wins; with none the result is null. "CN=Device01, O=Org, C=US" gives
		/// "Device01".
		/// </summary>
		public static string GetCNfromDN(X500DistinguishedName dn)
		{
			string name = null;
			string[] parts = dn.Name.Split(',');
			if (parts != null)
			{
				for (int i = 0; i < parts.Length; i++)
				{
					string part = parts[i].Trim();
					if (part.StartsWith("CN"))
					{
						int pos = part.IndexOf("=");
						name = part.Substring(pos + 1).Trim();
					}
				}
			}

			return name;
		}
	}
}
