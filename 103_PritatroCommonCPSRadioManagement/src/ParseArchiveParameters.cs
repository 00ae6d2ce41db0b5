using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Parameters for parsing an archive file.
    /// </summary>
    public class ParseArchiveParameters
    {
        /// <summary>
        /// LanguagePacksInDB starts as an empty list, so callers can add to it without a null
        /// check.
        /// </summary>
        public ParseArchiveParameters()
        {
            this.LanguagePacksInDB = new List<Package>();
        }

        /// <summary>
        /// Path of the archive file.
        /// </summary>
        public string ArchiveFilePath { get; set; }

        /// <summary>
        /// Language packs already stored in the database.
        /// </summary>
        public List<Package> LanguagePacksInDB { get; set; }
    }
}
