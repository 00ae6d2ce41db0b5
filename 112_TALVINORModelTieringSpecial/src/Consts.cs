namespace TALVINOR.ModelTiering.Special
{
    using System.Collections.Generic;
    using BL.RFHooksInterfaces;
    using DependencyInjectionMainContainer;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// Class consts define some constants
    /// </summary>
    internal static class Consts
    {
        /// <summary>
        /// Prefix of each resouce base name
        /// </summary>
        public static readonly string ModelTieringNewFieldsResTag_Encrypted = "TALVINOR.Metadata.IA.ModelTiering.NewFields.";

        /// <summary>
        /// String option nomvo
        /// </summary>
        public const string STRING_OPTION_NOMVO = "NOMVO";

        /// <summary>
        /// String option default
        /// </summary>
        public const string STRING_OPTION_DEFAULT = "DEFAULT";

        /// <summary>
        /// Option always.
        /// </summary>
        public const string STRING_OPTION_ALWAYS = "ALWAYS";

        /// <summary>
        /// String option nomodel
        /// </summary>
        public const string STRING_OPTION_NOMODEL = "NOMODEL";

        /// <summary>
        /// option prefix
        /// </summary>
        public const string OPTIONS_PREFIX = "OPTIONS_";

        /// <summary>
        /// options common to fd prefix
        /// </summary>
        public const string OPTIONS_FD_PREFIX = "OPTIONS_FD_";

        /// <summary>
        /// Option RC_BTFTCK.
        /// </summary>
        public const string OPTIONS_RC_BTFTCK = "OPTIONS_RC_BTFTCK";

        /// <summary>
        /// String option RMMode
        /// </summary>
        public const string STRING_OPTION_RMMODE = "RMMODE";

        /// <summary>
        /// String option CPSMode
        /// </summary>
        public const string STRING_OPTION_CPSMODE = "CPSMODE";

        /// <summary>
        /// Built lazily on first access from the repository's resource names, then kept for the
        /// process lifetime.
        /// </summary>
        private static Dictionary<string, List<string>> newFieldsFilesMap = null;
        private static readonly object lockobj = new object();

        /// <summary>
        /// NewFields files in different release versions.
        /// </summary>
        public static Dictionary<string, List<string>> NewFieldsFilesMap
        {
            get
            {
                // The lock ensures only one thread builds the map. The returned dictionary is
                // shared and must not be modified by callers.
                lock (lockobj)
                {
                    if (newFieldsFilesMap == null)
                    {
                        newFieldsFilesMap = Helper.GroupResourceNamesByReleaseVersion(DependencyInjectionMainContainer.MainDependencyInjectionContainer.GetInstance<IRFHandlerFactory>().GetRepositoryManager(PACType.CPS).GetMTFNewFieldsResourceNames());
                    }
                }

                return newFieldsFilesMap;
            }
        }
    }
}
