namespace Pritatro.CommonCPS.Server.EntityModel
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    using Pritatro.Common.Communication.CommonUtil;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// Version info helper
    /// </summary>
    public class VersionInfoHelper
    {
        /// <summary>
        /// The RM version for current server program.
        /// </summary>
        private static readonly string RM_VERSION = "02.01";

        /// <summary>
        /// The versions file content.
        /// </summary>
        private readonly XElement doc;

        /// <summary>
        /// The path of the version file.
        /// </summary>
        private readonly string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "versions.xml");

        /// <summary>
        /// Initializes a new instance of the VersionInfoHelper class.
        /// </summary>
        public VersionInfoHelper()
        {
            // A missing file stops construction at once, so the XML document is never null on an
            // instance.
            if (!File.Exists(this.filePath))
            {
                throw new IOException(string.Format(CultureInfo.InvariantCulture, "Version file {0} cannot be found!", this.filePath));
            }

            // The whole file is read once here; later changes to the file are not seen by this
            // instance.
            this.doc = XElement.Load(this.filePath);
        }

        /// <summary>
        /// Gets RM version for current server program.
        /// </summary>
        /// <returns>The RM Version string.</returns>
        public static string GetRMVersion()
        {
            return RM_VERSION;
        }

        /// <summary>
        /// Gets current support server version.
        /// </summary>
        /// <returns>The support server versions</returns>
        public ServerVersion GetServerVersion()
        {
            ServerVersion result = null;

            // A missing CurrentVersion, CurrentServerVersion or ServerVersionID node throws a
            // NullReferenceException, not the ArgumentException below.
            string serverVersionID = this.doc.Element("CurrentVersion").Element("CurrentServerVersion").Attribute("ServerVersionID").Value;
            
            // The match is exact and case-sensitive; if several elements share the ID, the first
            // one wins. An element with no ID attribute throws.
            XElement ele = this.doc.Element("ServerVersions").Elements("ServerVersion").FirstOrDefault(e => e.Attribute("ID").Value.Equals(serverVersionID));
            
            if (ele != null)
            {
                result = new ServerVersion();
                result.ID = serverVersionID;
                result.RMVersion = ele.Attribute("RMVersion").Value;
                result.ProductVersion = ele.Attribute("ProductVersion").Value;
            }
            else
            {
                // An ID that points to no ServerVersion element is a hard error, so the method
                // never returns null.
                throw new ArgumentException("Server version element cannot be found!");
            }

            return result;
        }

        /// <summary>
        /// Check whether the given DFlag is existing or not in the dflag file.
        /// </summary>
        /// <param name="dft">The given dflag</param>
        /// <returns>Whether the given DFlag is existing or not.</returns>
        public static bool IsDFlagExisted(DFlagType dft)
        {
            // This is static and does not read the versions file.
            return DFlagInfo.IsDFlagExisted(dft);
        }
    }
}
