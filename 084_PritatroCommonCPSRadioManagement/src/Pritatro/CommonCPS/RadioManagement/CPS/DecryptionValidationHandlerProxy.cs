using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.Common.FileCryptography.Strategies;
using System;
using System.Security.Cryptography;


namespace Pritatro.CommonCPS.RadioManagement.CPS
{
    /// <summary>
    /// This proxy is mainly responsible for locating the target remote assembly "Pritatro.CommonCPS.RadioManagement.ConfigManagement.dll"
    /// for the purpose of importing the tangible type definition which will be utilized to invoke the expected behaviors defined therein.
    /// For extension purposes, please take this as the simple way to introduce the new-added security feature.
    /// </summary>
    public class DecryptionValidationHandlerProxy : IDecryptionValidation
    {
        /// <summary>
        /// Returns false rather than throwing when the strategy reports a cryptographic failure, so
        /// callers can treat a wrong password hash and an undecryptable archive the same way.
        /// </summary>
        public bool ValidateDecryption(byte[] archivePasswordHashByte, Guid storeId)
        {
            try
            {
                XctbDecryptionStrategy xctbDecryptionStrategy = new XctbDecryptionStrategy();
                return xctbDecryptionStrategy.ValidateDecryption(archivePasswordHashByte, storeId);
            }
            catch (CryptographicException)
            {
                // Only CryptographicException is turned into false; any other exception from the
                // strategy still reaches the caller.
                return false;
            }
        }
    }
}
