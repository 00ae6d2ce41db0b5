/*
 * Keys a callback by a ProductFamily value treated as bit flags and a CP version string. Families
 * match when they share at least one bit. Versions are compared through VersionHelper. In the
 * matching methods the receiver is the registered key and the argument is the request. An empty
 * registered version accepts any requested version.
 */
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Compile.Definitions;

namespace BL.Compile.Service.Callback
{
    class CallbackIdentifier
    {
        internal ProductFamily ProductFamily { get; set; }
        internal String CPVersion { get; set; }

        internal bool IsOverlapped(CallbackIdentifier cbID)
        {
            // Any shared bit counts as overlap. For example, a key with families A|B overlaps a
            // key with family B.
            if ((ProductFamily & cbID.ProductFamily) == 0)
                return false;

            // Two empty versions overlap. If only one is empty, VersionHelper.IsVersionOverlapped
            // decides.
            if ((String.IsNullOrEmpty(CPVersion) && String.IsNullOrEmpty(cbID.CPVersion))
                || (VersionHelper.IsVersionOverlapped(CPVersion, cbID.CPVersion)))
                return true;
            else
                return false;
        }

        internal bool IsMatched(CallbackIdentifier cbID)
        {
            // The version check comes first and is skipped when the registered version is empty.
            // The family check then requires at least one shared bit.
            if (!String.IsNullOrEmpty(CPVersion)
                && !VersionHelper.IsMatchedVersion(CPVersion, cbID.CPVersion))
                return false;

            if ((ProductFamily & cbID.ProductFamily) == 0)
                return false;

            return true;
        }

        internal bool IsMatched_CheckBaseline(CallbackIdentifier cbID)
        {
            // The baseline is looked up for the requested family. A requested version that counts
            // as baseline for that family passes the version check even if it does not match the
            // registered version.
            var baselineVer = CompileServiceHelper.GetMinimalSupportedVersion(cbID.ProductFamily);
            //Check whether the target CP version falls into  baseline version range. If yes, it is a match
            if (!String.IsNullOrEmpty(CPVersion) &&
                !VersionHelper.IsBaselineVersion(cbID.CPVersion, baselineVer) &&
                !VersionHelper.IsMatchedVersion(CPVersion, cbID.CPVersion)
                )
                return false;

            if ((ProductFamily & cbID.ProductFamily) == 0)
                return false;

            return true;
        }

        internal bool IsVersionMatch(CallbackIdentifier cbID)
        {
            // An empty registered version accepts any non-empty requested version. Both empty
            // throws ArgumentNullException.
            if (String.IsNullOrEmpty(CPVersion))
            {
                if (String.IsNullOrEmpty(cbID.CPVersion))
                {
                    throw new ArgumentNullException("cbID", "internal error");
                }
                else
                    return true;
            }

            return VersionHelper.IsMatchedVersion(CPVersion, cbID.CPVersion);
        }

    }
}
