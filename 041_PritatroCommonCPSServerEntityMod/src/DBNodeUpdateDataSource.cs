/*
 * Stores a ChangedData payload as a compressed byte array keyed by a Uuid, and provides the SQL to
 * insert such a row and to look one up. The entity keeps only the bytes, and its ChangedData
 * property converts to and from them through ConfigurationDataModelUtils on each access. The DAO
 * writes with a caller-supplied connection, while the lookup only builds the query text and its
 * parameter for the caller to execute.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Runtime.Serialization;

using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels;


namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class DBNodeUpdateDataSource
    {
        /// <summary>
        /// Each new instance gets a fresh random Guid, so SaveNew can insert it without the caller
        /// setting Uuid.
        /// </summary>
        public DBNodeUpdateDataSource()
        {
            Uuid = Guid.NewGuid();
        }

        [DataMember]
        public Guid Uuid { get; set; }

        [DataMember]
        public byte[] ChangedDataBytes { get; set; }

        [DataMember]
        public ChangedData ChangedData 
        {
            // Decodes the bytes on every read and keeps no copy, so changes made to the returned
            // object reach ChangedDataBytes only when it is assigned back through the setter.
            get{
                if(this.ChangedDataBytes != null)
                {
                    return ConfigurationDataModelUtils.DeserializeAndUnzip<ChangedData>(this.ChangedDataBytes);
                }

                return null;
            }
            set
            {
                // Assigning null clears the stored bytes instead of storing an encoded null.
                if(value != null)
                {
                    this.ChangedDataBytes = ConfigurationDataModelUtils.SerializeAndZip(value);
                }
                else
                {
                    this.ChangedDataBytes = null;
                }
            }
        }
    }

    public static class DBNodeUpdateDataSourceDao
    {
        private const string SaveNewDBNodeUpdateDataSource = "INSERT INTO DBNodeUpdateDataSource(Uuid, ChangedDataBytes) VALUES(@Uuid, @ChangedDataBytes)";

        private const string GetDBNodeUpdateDataSourceByUuid = @"SELECT [Uuid],[ChangedDataBytes] FROM [dbo].[DBNodeUpdateDataSource] WHERE [dbo].[DBNodeUpdateDataSource].[Uuid] = @Uuid";

        /// <summary>
        /// Saves DBNodeUpdateDataSource
        /// </summary>
        public static int SaveNew(SqlConnection con, DBNodeUpdateDataSource target)
        {
            // Runs on the caller's connection, which must already be open for ExecuteNonQuery, and
            // returns the affected row count, 1 for a successful insert; a null target is rejected
            // with LegacyCommonException.
            if (target != null)
            {
                using (SqlCommand cmd = new SqlCommand(SaveNewDBNodeUpdateDataSource, con))
                {
                    cmd.Parameters.Add("@Uuid", System.Data.SqlDbType.UniqueIdentifier).Value = target.Uuid;
                    // A null byte array is passed as DBNull, so an empty payload is stored as
                    // null.
                    cmd.Parameters.Add("@ChangedDataBytes", System.Data.SqlDbType.Binary).Value = (object)target.ChangedDataBytes ?? DBNull.Value;
                    return cmd.ExecuteNonQuery(); 
                }
            }
            else
            {
                throw new LegacyCommonException("target model  cannot be null or target is not a instance of ConfigurationExtention");
            }
        }

        public static KeyValuePair<string, List<SqlParameter>> FindByUuid(Guid Uuid)
        {
            // Builds the lookup but does not run it: the key is the SELECT text and the value its
            // single Uuid parameter, for the caller to execute. Guid.Empty throws, so a default
            // identifier does not reach the query.
            if (!Uuid.Equals(Guid.Empty))
                {
                    List<SqlParameter> paramList = new List<SqlParameter>()
                    {
                        new SqlParameter{  SqlDbType = System.Data.SqlDbType.UniqueIdentifier,  
                            ParameterName = "Uuid",           
                            SqlValue = Uuid },
                    };
                    return new KeyValuePair<string, List<SqlParameter>>(GetDBNodeUpdateDataSourceByUuid, paramList);
                }
                else
                {
                    throw new LegacyCommonException("Uuid can not be empty");
                }
        }  
    }
}
