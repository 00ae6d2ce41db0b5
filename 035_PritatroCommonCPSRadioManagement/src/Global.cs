/*
 * Holds process-wide static state shared across the application: column metadata lists, copied
 * identity records, the client version and the main WPF window or WinForms form. It also holds
 * logger names and a product-name normalizer that depends on the current PAC.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Windows.Forms;

namespace Pritatro.CommonCPS.RadioManagement.CommonBase
{
    public static class Global
    {
        #region RadioColumnsLookup
        
        public static List<UIFieldInfo> RadioColumnInfo { get; set; }
        public static List<UIFieldInfo> RadioColumnOnUIInfo { get; set; }
        public static List<UIFieldInfo> DataProfileColumnInfo { get; set; }
        public static List<UIFieldInfo> DataProfileColumnOnUIInfo { get; set; }
        public static List<UIFieldInfo> AstroSystemColumnInfo { get; set; }
        public static List<UIFieldInfo> AstroSystemColumnOnUIInfo { get; set; }
        public static List<UIFieldInfo> PCRSystemColumnOnUIInfo { get; set; }
        /// <summary>
        /// Each pair ties a record Guid to its raw byte payload.
        /// </summary>
        public static List<KeyValuePair<Guid, byte[]>> CopiedRadioIdentityRecordsToCopy { get; set; }
        #endregion

        /// <summary>
        /// Under PCR it drops everything up to and including the first underscore, so "NA_ABC"
        /// becomes "ABC", and a name without an underscore gives an empty string. ASTRO and TELTERA
        /// return the name unchanged, and any other PAC returns an empty string.
        /// </summary>
        public static string GetNonRegionalizedProductName(string productName)
        {
            string nonRegionalizedProductName = string.Empty;
            if (RuntimeInfo.PACIdentifier.Equals(PACIdentifier.PCR))
            {
                int indexOf = productName.IndexOf('_');
                if (indexOf != -1)
                    nonRegionalizedProductName = productName.Substring(indexOf + 1);
            }
            else if (RuntimeInfo.PACIdentifier.Equals(PACIdentifier.ASTRO)) 
            {
                nonRegionalizedProductName = productName;
            }
            else if (RuntimeInfo.PACIdentifier.Equals(PACIdentifier.TELTERA))
            {
                nonRegionalizedProductName = productName;
            }
            return nonRegionalizedProductName;
        }

        public static ClientVersion RMClientVersion { get; set; }

        public static Window RMCWindow { get; set; }

        public static Form RMCForm { get; set; }
    }

    public static class LoggerName
    {
        public const string RMCPerformanceLoggerName = "RMC_Performance_Logger";

        public const string RMCDBUpgradeLoggerName = "RMC_DBUpgrade_Logger";

        /// <summary>
        /// Unlike the two constants above, this name can be replaced at runtime.
        /// </summary>
        public static string RMCLoggerName { get; set; } = "RMC_Logger";
    }
}
