/*
 * Small extension helpers for MVO entries and BLVersion values. They give null-safe checks on an
 * entry, convert a SupportVersion, look up a release name, and compare versions while ignoring
 * everything below the minor number.
 */
using System;
using System.Linq;
using BL.Constructor.ModelTiering.Engine;
using BL.Constructor.ModelTiering.Factory;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// Some extentions for this project.
    /// </summary>
    static class Extentions
    {
        public static bool HasOptionsInput(this MVOEntry mvo)
        {
            return mvo?.Options != null && mvo.Options.Any();
        }

        public static bool IsNoModel(this MVOEntry mvo)
        {
            return mvo == null || string.IsNullOrEmpty(mvo.ModelNumber);
        }

        public static BLVersion ToBLVersion(this SupportVersion version)
        {
            return new BLVersion(version.value);
        }

        public static string ToReleaseVersion(this BLVersion version, ProductFamily pf)
        {
            // Takes the first supported version of the family whose major and minor numbers match,
            // so build or revision differences are ignored; when nothing matches, null is
            // returned.
            var mtSupportVersion = SelectMVOFactory.CreateInstance(PACType.CCS)
                                                   .GetSupportedVersions(pf)
                                                   .FirstOrDefault(item => new BLVersion(item.value).EqualsMajMid(version));
            return mtSupportVersion?.release;
        }

        public static bool IsLessThanMajMid(this BLVersion ver, BLVersion version)
        {
            // Only Major and Minor are compared. For example, 2.3.9 against 2.4.0 gives true, but
            // 2.3.9 against 2.3.1 gives false because both reduce to 2.3.
            var myVersion = new Version(ver.version.Major, ver.version.Minor);
            var verVersion = new Version(version.version.Major, version.version.Minor);
            return myVersion < verVersion;
        }

        public static bool IsGreaterThanMajMid(this BLVersion ver, BLVersion version)
        {
            var myVersion = new Version(ver.version.Major, ver.version.Minor);
            var verVersion = new Version(version.version.Major, version.version.Minor);
            return myVersion > verVersion;
        }
    }
}
