using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Decrypt (XCTB_2_0) structure archive returned results [For V6 Static Decrypt structure data]
    /// </summary>
    public record DecryptResult
    {
        /// <summary>
        /// Decrypt structure Binary data[Byte]
        /// </summary>
        public byte[] DecryptedBytes { get; set; }

        /// <summary>
        /// Binary data of the database sequence number
        /// </summary>
        public DataModelVersionInfo Version { get; set; }

        /// <summary>
        /// XCTB archive metadata information
        /// </summary>
        public XctbArchiveMetadata XctbArchiveMetadata { get; set; }

        /// <summary>
        /// Binary data with the password hash byte[], hash result of archive password
        /// </summary>
        public byte[] ArchivePasswordHashByte { get; set; }

        /// <summary>
        /// Every property starts null until decryption fills it, so callers must check before use.
        /// Record equality compares the two byte arrays by reference, so equal contents in separate
        /// arrays compare unequal.
        /// </summary>
        public DecryptResult()
        {
            DecryptedBytes = null;
            Version = null;
            XctbArchiveMetadata = null;
            ArchivePasswordHashByte = null;
        }
    }
}
