/*
 * Tracks upgrade progress rows and holds raw SQL helpers for them. One helper empties the
 * DBUpgradeProcessInfo table; the other refreshes the version stamp and out-of-sync flag on each
 * radio summary table once a linked upgrade has finished.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;

using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    public class DBUpgradeProcessInfo : IEntity
    {

        public int CurrentResolverVersion { get; set; }

        public bool IsInitialStructCompleted { get; set; }

        public bool IsFinalizeCompleted { get; set; }

        public string RecordType { get; set; }

        #region DAO Methods

        public static int CleanData(SqlConnection sqlConnect, DBUpgradeProcessInfo target)
        {
            // TRUNCATE removes every row and the target argument is not read; ExecuteNonQuery
            // returns -1 for this kind of statement rather than a row count.
            string sql = "TRUNCATE TABLE dbo.DBUpgradeProcessInfo";

            using (SqlCommand cmd = new SqlCommand(sql, sqlConnect))
            {
                return cmd.ExecuteNonQuery();
            }
        }
        #endregion

        #region static helper functions for radio sync upgrade flag update
        /// <summary>
        /// Its values are the table names substituted into the TriggerRadioSync template; the type
        /// keys are not read there.
        /// </summary>
        private static readonly Dictionary<Type, string> summaryTabs
            = new Dictionary<Type, string>{
                {typeof(APXRadioSummary),"APXRadioSummary"},
                {typeof(MatrixRadioSummary),"MatrixRadioSummary"},
                {typeof(TELTERARadioSummary),"TELTERARadioSummary"}
            };
        public static int TriggerRadioSync(SqlConnection sqlConnect, DBUpgradeProcessInfo target)
        {
            // For each radio row whose stored stamp differs from its configuration's VersionStamp,
            // copies the new stamp and sets IsOutOfSync to 1 if the sync-data or HOption stamps
            // differ, else 0. Only configurations mapped as 'Configs' parents to an upgrade row
            // with IsFinalizeCompleted=1 qualify. For example, a BLLSyncDataVersionStamp of 4
            // against a SyncDataVersionStamp of 5 gives 1, while a NULL comparison on its own
            // leaves the flag at 0.
            string template = @"
                update {0}
                set
                    {0}.CurrentConfigurationVersionStamp= c.VersionStamp,
                    {0}.IsOutOfSync=
                      case when r.BLLSyncDataVersionStamp<> c.SyncDataVersionStamp or r.HOptionVersionStamp <>c.HOptionVersionStamp
                        then 1 else 0
                      end
                from {0} r
                 left join ConfigurationExtention c on r.ConfigurationUuid=c.ConfigurationUuid
                 inner join MapEntities m on c.ConfigurationUuid=m.ParentUUId and m.ParentType='Configs'
                 inner join DBUpgradeProcessInfo u on m.ChildUUId=u.Uuid and u.IsFinalizeCompleted=1
                 where r.ConfigurationUuid is not null and r.CurrentConfigurationVersionStamp<>c.VersionStamp
            ";

            int rtnValue = 0;
            foreach (var v in summaryTabs.Values)
            {
                string sql = string.Format(CultureInfo.InvariantCulture, template, v);
                using (SqlCommand cmd = new SqlCommand(sql, sqlConnect))
                {
                    // Each table's update may run up to 180 seconds before timing out; the
                    // returned total adds the affected rows of all three tables.
                    cmd.CommandTimeout = 180;
                    rtnValue += cmd.ExecuteNonQuery();
                }

            }
            return rtnValue;
        }
        #endregion
    }
}
