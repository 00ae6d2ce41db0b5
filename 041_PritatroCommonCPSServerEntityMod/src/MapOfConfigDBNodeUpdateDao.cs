/*
 * Inserts one link between a configuration, a node-update data source and a configuration version,
 * using a connection the caller supplies and owns.
 */
using System.Data.SqlClient;
using System.Data;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    public static class MapOfConfigDBNodeUpdateDao
    {
        const string SaveNewMapOfConfigDBNodeUpdate = "INSERT INTO MapOfConfigDBNodeUpdate(ConfigurationUuid, DBNodeUpdateDataSourceUuid, ConfigurationVersionStamp) VALUES(@ConfigurationUuid, @DBNodeUpdateDataSourceUuid, @ConfigurationVersionStamp)";

        /// <summary>
        /// The connection must already be open. The command is disposed after use, but the
        /// connection is left open for the caller. On success the method returns the affected row
        /// count from ExecuteNonQuery, which is 1 for this single-row INSERT.
        /// </summary>
        public static int SaveNew(SqlConnection con, MapOfConfigDBNodeUpdate target)
        {
            if (target != null)
            {
                using (var command = new SqlCommand(SaveNewMapOfConfigDBNodeUpdate, con))
                {
                    // The SQL types match the entity: Guid maps to UniqueIdentifier and long maps
                    // to BigInt.
                    command.Parameters.Add("@ConfigurationUuid", SqlDbType.UniqueIdentifier).Value = target.ConfigurationUuid;
                    command.Parameters.Add("@DBNodeUpdateDataSourceUuid", SqlDbType.UniqueIdentifier).Value = target.DBNodeUpdateDataSourceUuid;
                    command.Parameters.Add("@ConfigurationVersionStamp", SqlDbType.BigInt).Value = target.ConfigurationVersionStamp;

                    return command.ExecuteNonQuery();
                }
            }

            // Reached only when target is null, so a null model raises this exception and nothing
            // is sent to the database.
            throw new LegacyCommonException("target model  cannot be null or target is not a instance of ConfigurationExtention");
        }
    }
}
