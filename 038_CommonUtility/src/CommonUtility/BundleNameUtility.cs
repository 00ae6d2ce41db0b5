namespace CommonUtility
{
    using System;

    /// <summary>
    /// The utility of bundle name.
    /// </summary>
    public static class BundleNameUtility
    {
        #region constants

        /// <summary>
        /// Const ord7_12 BBF bundle name.
        /// </summary>
        public const string MEGA_BBF_BUNDLENAME = "apx_cps";

        /// <summary>
        /// .cvn Extension.
        /// </summary>
        public const string EXTENTION_CVN = ".cvn";

        /// <summary>
        /// .bbf Extension.
        /// </summary>
        public const string EXTENTION_BBF = ".bbf";

        /// <summary>
        /// mobile freon bbf bundle name
        /// </summary>
        public const string MOBILE_FREON_BBF_BUNDLENAME = "disc_mob";

        /// <summary>
        /// portable freon bbf bundle name.
        /// </summary>
        public const string PORTABLE_FREON_BBF_BUNDLENAME = "disc_por";

        /// <summary>
        /// portable omap bbf bundle name.
        /// </summary>
        public const string PORTABLE_OMAP_BBF_BUNDLENAME = "mack_por";

        /// <summary>
        /// mobile omap bbf bundle name.
        /// </summary>
        public const string MOBILE_OMAP_BBF_BUNDLENAME = "mack_mob";

        /// <summary>
        /// mack mob section name.
        /// </summary>
        public const string MACK_MOB_SECTIONNAME = "mackmob";

        /// <summary>
        /// mack por section name.
        /// </summary>
        public const string MACK_POR_SECTIONNAME = "mackpor";

        /// <summary>
        ///  disc mob section name.
        /// </summary>
        public const string DISC_MOB_SECTIONNAME = "discmob";

        /// <summary>
        /// disc por section name.
        /// </summary>
        public const string DISC_POR_SECTIONNAME = "discpor";

        /// <summary>
        /// por cvn section name.
        /// </summary>
        public const string POR_CVN_SECTIONNAME = "porcvn";

        /// <summary>
        ///mob cvn section name.
        /// </summary>
        public const string MOB_CVN_SECTIONNAME = "mobcvn";

        /// <summary>
        /// amp bundle name.
        /// </summary>
        public const string AMP_BUNDLENAME = "amp";

        #endregion

        /// <summary>
        /// Return true if the name is a bbf image.
        /// </summary>
        /// <param name="imageName">The name of image.</param>
        /// <returns>True if the name is a bbf image.</returns>
        public static bool IsBBFImageSection(string imageName)
        {
            // Section names carry no underscore ("mackmob"), unlike the bundle names ("mack_mob"),
            // so a bundle name never matches here. Comparison ignores case, and null gives false.
            return MACK_MOB_SECTIONNAME.Equals(imageName, StringComparison.OrdinalIgnoreCase) ||
                   MACK_POR_SECTIONNAME.Equals(imageName, StringComparison.OrdinalIgnoreCase) ||
                   DISC_MOB_SECTIONNAME.Equals(imageName, StringComparison.OrdinalIgnoreCase) ||
                   DISC_POR_SECTIONNAME.Equals(imageName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Return true if the name is a cvn image.
        /// </summary>
        /// <param name="imageName">The name of image.</param>
        /// <returns>True if the name is a cvn image.</returns>
        public static bool IsCVNImageSection(string imageName)
        {
            // Only the two CVN section names match, ignoring case. Null gives false.
            return POR_CVN_SECTIONNAME.Equals(imageName, StringComparison.OrdinalIgnoreCase) ||
                   MOB_CVN_SECTIONNAME.Equals(imageName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// check whether it is a cvn File
        /// </summary>
        /// <param name="filename"></param>
        /// <returns>true if it is a cvn file.</returns>
        public static bool IsCVNFile(string filename)
        {
            // Only the extension is checked, ignoring case, e.g. "radio.CVN" is true. Null or
            // empty gives false.
            return !string.IsNullOrEmpty(filename) && filename.EndsWith(EXTENTION_CVN, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// check whether it is a bbf file
        /// </summary>
        /// <param name="filename"></param>
        /// <returns>true if it is a bbf file.</returns>
        public static bool IsBBFFile(string filename)
        {
            // Checks only the extension, ignoring case. Null or empty gives false.
            return !string.IsNullOrEmpty(filename) && filename.EndsWith(EXTENTION_BBF, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsMegaBundle(string bundleName)
        {
            // Exact match ignoring case, so a name with an extension does not match.
            return MEGA_BBF_BUNDLENAME.Equals(bundleName, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsFreonBundle(string bundleName)
        {
            return MOBILE_FREON_BBF_BUNDLENAME.Equals(bundleName, StringComparison.OrdinalIgnoreCase) || PORTABLE_FREON_BBF_BUNDLENAME.Equals(bundleName, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsOMAPBundle(string bundleName)
        {
            return PORTABLE_OMAP_BBF_BUNDLENAME.Equals(bundleName, StringComparison.OrdinalIgnoreCase) || MOBILE_OMAP_BBF_BUNDLENAME.Equals(bundleName, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsBBFBundle(string bundleName)
        {
            // This is the union of the Freon and OMAP bundles. The mega bundle is not included.
            return MOBILE_FREON_BBF_BUNDLENAME.Equals(bundleName, StringComparison.OrdinalIgnoreCase) ||
                   PORTABLE_FREON_BBF_BUNDLENAME.Equals(bundleName, StringComparison.OrdinalIgnoreCase) ||
                   PORTABLE_OMAP_BBF_BUNDLENAME.Equals(bundleName, StringComparison.OrdinalIgnoreCase) ||
                   MOBILE_OMAP_BBF_BUNDLENAME.Equals(bundleName, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsPortableBBF(string bundleName)
        {
            // Portable and mobile checks split the same four BBF bundle names between them, so
            // each BBF bundle is exactly one of the two.
            return PORTABLE_OMAP_BBF_BUNDLENAME.Equals(bundleName, StringComparison.OrdinalIgnoreCase) || PORTABLE_FREON_BBF_BUNDLENAME.Equals(bundleName, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsMobileBBF(string bundleName)
        {
            return MOBILE_OMAP_BBF_BUNDLENAME.Equals(bundleName, StringComparison.OrdinalIgnoreCase) || MOBILE_FREON_BBF_BUNDLENAME.Equals(bundleName, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsAmpBundle(string bundleName)
        {
            // Unlike the other checks, this is a substring test after lowering case, so any name
            // containing "amp" anywhere matches. A null name throws.
            return bundleName.ToLower().Contains(AMP_BUNDLENAME);
        }
    }
}
