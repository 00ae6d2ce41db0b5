namespace Pritatro.Security.APTCertUtility
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Security.Principal;

    /// <summary>
    /// Finds the file on disk that holds a certificate's private key, so that its access list can
    /// be changed.
    /// </summary>
    internal class APTCertFile
    {
        /// <summary>
        /// The unique container name of the certificate's private key, which is also the name of
        /// the key file. Null when the certificate has no private key in a CSP.
        /// </summary>
        internal string GetKeyFileName(X509Certificate2 cert)
        {
            if (cert == null || !cert.HasPrivateKey)
                return null;
            ICspAsymmetricAlgorithm key = cert.PrivateKey as ICspAsymmetricAlgorithm;
            return key == null ? null : key.CspKeyContainerInfo.UniqueKeyContainerName;
        }

        /// <summary>
        /// The folder of the machine's or the current user's RSA keys that holds the key file,
        /// or null when neither does.
        /// </summary>
        internal string GetKeyFileDirectory(string keyFileName)
        {
            if (string.IsNullOrEmpty(keyFileName))
                return null;
            string[] folders =
            {
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Microsoft\Crypto\RSA\MachineKeys"),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Microsoft\Crypto\RSA\" + WindowsIdentity.GetCurrent().User)
            };
            foreach (string folder in folders)
            {
                if (File.Exists(Path.Combine(folder, keyFileName)))
                    return folder;
            }
            return null;
        }
    }
}
