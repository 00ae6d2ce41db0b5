/*
 * Stores one row of the ConfigurationExtention SQL Server table per ConfigurationUuid and carries
 * the same values through data-contract serialization. FindById only builds a parameterized select
 * text and its parameter list for the caller to execute. SaveNew, Update and UpdateVersionStamps
 * take an open connection, run an insert or update themselves and return the affected-row count.
 * The sync payload is held as an object in OSyncDataSource but travels over both the data contract
 * and the database as the zipped bytes exposed by SyncDataSource. Dispose releases that payload
 * and every record in SyncRecords.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using Pritatro.Common.LegacyCustomException;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;

namespace Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels
{
    [Serializable]
    [DataContract(IsReference = true)]
    public  class ConfigurationExtention:IDisposable
    {
        /// <summary>
        /// Set by Dispose(bool) after its first run, so later calls do nothing and the payload and
        /// records are released at most once.
        /// </summary>
        bool disposedValue;
        [DataMember]
        public Guid ConfigurationUuid { get; set; }

        [DataMember]
        public Int64 VersionStamp { get; set; }
        /// <summary>
        /// Left out of the data contract, yet FindById selects it and SaveNew, Update and
        /// UpdateVersionStamps all write it to the database.
        /// </summary>
        [IgnoreDataMember]
        public Int64 CacheVersionStamp { get; set; }

        [DataMember]
        public Guid? ArchivedRMFileGuid { get; set; }       

        [DataMember]
        public DateTime? ModifiedDate { get; set; }

        /// <summary>
        /// Every read runs SerializeAndZip on the current OSyncDataSource, so the bytes follow the
        /// live object but cost a fresh serialization each time; SaveNew and Update read it once to
        /// fill their VarBinary parameter.
        /// </summary>
        [DataMember]
        public byte[] SyncDataSource { 
            get 
            {
                if (OSyncDataSource != null)
                    return ConfigurationDataModelUtils.SerializeAndZip(OSyncDataSource);
                return null;
            }
            // Assigning bytes replaces OSyncDataSource with a newly unzipped object; assigning
            // null clears it, after which the getter returns null again.
            set
            {
                if (value != null)
                    OSyncDataSource = ConfigurationDataModelUtils.DeserializeAndUnzip<SyncDataSourceOfConfiguration>(value);
                else
                    OSyncDataSource = null;
            }
        }
        
        [DataMember]
        public Int64 SyncDataVersionStamp { get; set; }
        
        [DataMember]
        public Int64 HOptionVersionStamp { get; set; }
        /// <summary>
        /// Hidden from data-contract, XML and JSON serialization, so only the zipped byte form of
        /// the payload leaves the object.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        [JsonIgnore]
        public SyncDataSourceOfConfiguration OSyncDataSource { get; set; }

        /// <summary>
        /// Part of the data contract but skipped by XmlSerializer; Dispose disposes each value and
        /// then empties the dictionary.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public Dictionary<Guid, SyncDataSourceOfRecord> SyncRecords{ get; set; }
        
        /// <summary>
        /// Returns the select text as Key and its single Uuid parameter as Value; the caller must
        /// run it and map the eight columns. Guid.Empty throws before any SQL is built.
        /// </summary>
        public static KeyValuePair<string, List<SqlParameter>> FindById(Guid Id)
        {
            if (Id.Equals(Guid.Empty))
                throw new LegacyCommonException("Data model id cannot be null");

            string SQLCmd = @"
                   select
                    [ConfigurationUuid],
                    [VersionStamp],
                    [ModifiedDate],
                    [SyncDataSource],
                    [SyncDataVersionStamp],
                    [HOptionVersionStamp],
                    [CacheVersionStamp],
                    [ArchivedRMFileGuid]
                   FROM
                    [ConfigurationExtention] where ConfigurationUuid=@Uuid";

                List<SqlParameter> couples = new List<SqlParameter>
                  {
                    new SqlParameter() { SqlDbType = SqlDbType.UniqueIdentifier, ParameterName="Uuid", SqlValue=Id }
                  };

            return new KeyValuePair<string, List<SqlParameter>>(SQLCmd, couples);
        }
        /// <summary>
        /// Needs an already open connection and inserts exactly one row from target, returning the
        /// ExecuteNonQuery count; a null target throws instead.
        /// </summary>
        public static int SaveNew(SqlConnection sqlConnect, ConfigurationExtention target)
        {
            if (target != null)
            {
                string SQLCmd = @"
                    insert into ConfigurationExtention
                          (ConfigurationUuid,VersionStamp,CacheVersionStamp,ModifiedDate,SyncDataSource,HOptionVersionStamp,SyncDataVersionStamp,ArchivedRMFileGuid)
                    values(@Uuid,@VersionStamp,@CacheVersionStamp,@ModifiedDate,@SyncDataSource,@HOptionVersionStamp,@SyncDataVersionStamp, @ArchivedRMFileGuid)
                ";
                var eachRec = target;
                using (SqlCommand cmd = new SqlCommand(SQLCmd, sqlConnect))
                {
                    cmd.Parameters.Add("@SyncDataSource", SqlDbType.VarBinary);
                    cmd.Parameters.Add("@Uuid", System.Data.SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@VersionStamp", System.Data.SqlDbType.BigInt);
                    cmd.Parameters.Add("@CacheVersionStamp", System.Data.SqlDbType.BigInt);
                    cmd.Parameters.Add("@ModifiedDate", System.Data.SqlDbType.DateTime2);
                    cmd.Parameters.Add("@HOptionVersionStamp", System.Data.SqlDbType.BigInt); 
                    cmd.Parameters.Add("@SyncDataVersionStamp", System.Data.SqlDbType.BigInt);
                    cmd.Parameters.Add("@ArchivedRMFileGuid", System.Data.SqlDbType.UniqueIdentifier);

                    cmd.Parameters["@Uuid"].Value = eachRec.ConfigurationUuid;
                    cmd.Parameters["@VersionStamp"].Value = eachRec.VersionStamp;
                    cmd.Parameters["@CacheVersionStamp"].Value = eachRec.CacheVersionStamp;
                    cmd.Parameters["@HOptionVersionStamp"].Value = eachRec.HOptionVersionStamp;
                    cmd.Parameters["@SyncDataVersionStamp"].Value = eachRec.SyncDataVersionStamp;
                    // ADO.NET writes SQL NULL only for DBNull.Value, so a missing payload is
                    // mapped to it rather than passed as null.
                    cmd.Parameters["@SyncDataSource"].Value = eachRec.SyncDataSource != null ? eachRec.SyncDataSource : DBNull.Value;
                    // ModifiedDate is always stamped with the current UTC time at write, ignoring
                    // the value on target, and target's own property is not updated.
                    cmd.Parameters["@ModifiedDate"].Value = DateTime.UtcNow; 
                    // A null ArchivedRMFileGuid is stored as NULL; otherwise the Guid inside the
                    // nullable is written.
                    cmd.Parameters["@ArchivedRMFileGuid"].Value = eachRec.ArchivedRMFileGuid == null ? DBNull.Value : eachRec.ArchivedRMFileGuid.Value;
                    return cmd.ExecuteNonQuery();
                }

            }
            else
            {
                throw new LegacyCommonException("target model  cannot be null or target is not a instance of ConfigurationExtention");
            }
        }
        /// <summary>
        /// Overwrites every non-key column of the row whose ConfigurationUuid matches target; when
        /// no row matches, it returns 0 and raises no error.
        /// </summary>
        public static int Update(SqlConnection sqlConnect, ConfigurationExtention target)
        {
            if (target != null)
            {
                string SQLCmd = @"
                    update
                        ConfigurationExtention
                    set
                        VersionStamp=@VersionStamp,
                        ModifiedDate=@ModifiedDate,
                        SyncDataSource=@SyncDataSource,
                        HOptionVersionStamp=@HOptionVersionStamp,
                        SyncDataVersionStamp=@SyncDataVersionStamp,
                        CacheVersionStamp=@CacheVersionStamp,
                        ArchivedRMFileGuid=@ArchivedRMFileGuid
                    where ConfigurationUuid=@Uuid
                ";
                ConfigurationExtention eachRec = target;
                using (SqlCommand cmd = new SqlCommand(SQLCmd, sqlConnect))
                {
                    cmd.Parameters.Add("@SyncDataSource", SqlDbType.VarBinary).Value = eachRec.SyncDataSource != null ? eachRec.SyncDataSource : DBNull.Value;
                    cmd.Parameters.Add("@Uuid", System.Data.SqlDbType.UniqueIdentifier).Value = eachRec.ConfigurationUuid;
                    cmd.Parameters.Add("@VersionStamp", System.Data.SqlDbType.BigInt).Value = eachRec.VersionStamp;
                    cmd.Parameters.Add("@CacheVersionStamp", System.Data.SqlDbType.BigInt).Value = eachRec.CacheVersionStamp;
                    cmd.Parameters.Add("@ModifiedDate", System.Data.SqlDbType.DateTime2).Value = DateTime.UtcNow;
                    cmd.Parameters.Add("@HOptionVersionStamp", System.Data.SqlDbType.BigInt).Value = eachRec.HOptionVersionStamp;
                    cmd.Parameters.Add("@SyncDataVersionStamp", System.Data.SqlDbType.BigInt).Value = eachRec.SyncDataVersionStamp;
                    cmd.Parameters.Add("@ArchivedRMFileGuid", System.Data.SqlDbType.UniqueIdentifier).Value = eachRec.ArchivedRMFileGuid == null ? DBNull.Value : eachRec.ArchivedRMFileGuid.Value;
                    return cmd.ExecuteNonQuery();
                }
            }
            else
            {
                throw new LegacyCommonException("target model  cannot be null or target is not a instance of ConfigurationExtention");
            }
        }


        /// <summary>
        /// Writes only the four version stamps and ModifiedDate, leaving SyncDataSource and
        /// ArchivedRMFileGuid as stored, so the payload is never serialized on this path.
        /// </summary>
        public static int UpdateVersionStamps(SqlConnection sqlConnect, ConfigurationExtention target)
        {
            if (target != null)
            {
                string SQLCmd = @"
                    update
                        ConfigurationExtention
                    set
                        VersionStamp=@VersionStamp,
                        CacheVersionStamp=@CacheVersionStamp,
                        HOptionVersionStamp=@HOptionVersionStamp,
                        SyncDataVersionStamp=@SyncDataVersionStamp,
                        ModifiedDate=@ModifiedDate
                    where ConfigurationUuid=@Uuid
                ";
                ConfigurationExtention eachRec = target;
                using (SqlCommand cmd = new SqlCommand(SQLCmd, sqlConnect))
                {
                    cmd.Parameters.Add("@Uuid", System.Data.SqlDbType.UniqueIdentifier).Value = eachRec.ConfigurationUuid;
                    cmd.Parameters.Add("@VersionStamp", System.Data.SqlDbType.BigInt).Value = eachRec.VersionStamp;
                    cmd.Parameters.Add("@CacheVersionStamp", System.Data.SqlDbType.BigInt).Value = eachRec.CacheVersionStamp;
                    cmd.Parameters.Add("@HOptionVersionStamp", System.Data.SqlDbType.BigInt).Value = eachRec.HOptionVersionStamp;
                    cmd.Parameters.Add("@SyncDataVersionStamp", System.Data.SqlDbType.BigInt).Value = eachRec.SyncDataVersionStamp;               
                    cmd.Parameters.Add("@ModifiedDate", System.Data.SqlDbType.DateTime2).Value = DateTime.UtcNow;
                    return cmd.ExecuteNonQuery();
                }
            }
            else
            {
                throw new LegacyCommonException("target model  cannot be null or target is not a instance of ConfigurationExtention");
            }
        }
       
        /// <summary>
        /// With disposing true it disposes the payload, then each SyncRecords value, then clears
        /// the dictionary; with false, as from the finalizer, it only sets the flag.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Dispose managed state (managed objects)
                    OSyncDataSource?.Dispose();

                    if (SyncRecords != null)
                    {
                        foreach (var record in SyncRecords.Values)
                        {
                            record.Dispose();
                        }
                    }
                    SyncRecords?.Clear();
                }

                disposedValue = true;
            }
        }

        // Finalizer
        ~ConfigurationExtention()
        {
            // Passes false so the finalizer never touches managed objects that may already have
            // been finalized.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer has nothing left to do, so it is suppressed.
            GC.SuppressFinalize(this);
        }
    }
}
