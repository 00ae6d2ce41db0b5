/*
 * Exposes the first and current data model versions as DataModelVersionInfo values, each converted
 * once from its version string during static initialization.
 */
using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;

namespace CommonUtility
{
    /// <summary>
    /// Data Model version Utility
    /// </summary>
    public static class DataModelVersionUtility
    {
        private const string FirstVersion = "2.0.43";
        private const string CurrentVersion = "2.153.50";

        public static readonly DataModelVersionInfo FirstDataModelVersion = FirstVersion.ToDataModelVersionInfo(true);

        public static readonly DataModelVersionInfo CurrentDataModelVersion = CurrentVersion.ToDataModelVersionInfo(true);
    }
}
