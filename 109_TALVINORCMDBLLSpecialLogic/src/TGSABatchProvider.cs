/*
 * Builds the SQLite table TG_Data from a source DataTable of talk groups, one row per talk group,
 * then writes a one-row TG_Data_Version table. The constructor builds a Utility from three tables
 * of the DataSet, and that Utility turns site and site-selection rows into 113-byte site bitmaps.
 * For each source row, InsertARecord binds parameters built column by column in the order of
 * columns. Gaps are filled from GetDefault, and each value is checked by ValidateData. Insert
 * wraps the base batch insert, adds the version table only after that insert succeeds, and
 * disposes the connection on any failure.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.Data.SQLite;
using TALVINOR.CMDBLL.SpecialLogic.ProvisioningSpecialHandling;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TALVINOR.CMDBLL.SpecialLogic
{
    [BatchProvider(TableName = "TG_Data", CPVersion = "DEFAULT")]
    internal partial class TGSABatchProvider : BatchProviderBase
    {
        private const string TGID = "TGID";

        private const string Valid_Sites = "Valid_Sites";

        private const string Static_Sites = "Static_Sites";

        private const string Priority = "Priority";

        private const string PriorityMonitor = "PriorityMonitor";

        private const string TG_Preempt = "TG_Preempt";

        private const string TalkGroupID = "TalkGroupID";

        private const string QueuePriority = "QueuePriority";

        private const string TGSASiteSelUuid = "TGSASiteSelUuid";

        private const string Schema_Version = "Schema_Version";

        private const string TC_Schema_Version = "TC_Schema_Version";

        private const string Time_Stamp = "Time_Stamp";

        private const string Number_of_Sites = "Number_of_Sites";

        /// <summary>
        /// All-zero static-site bitmap used when a row has no site selection; the same array is
        /// returned for every such row.
        /// </summary>
        private static readonly byte[] DefaultStaticSites = Enumerable.Repeat((byte)0, 113).ToArray();

        /// <summary>
        /// TGID is both UNIQUE and the primary key, so a repeated talk group ID makes the insert
        /// fail, which Insert reports as TGSA_TGIDDuplicated.
        /// </summary>
        private const string createTblStr = "\r\nCREATE TABLE TG_Data (\r\n\tTGID\tINTEGER NOT NULL UNIQUE,\r\n\tValid_Sites\tBLOB NOT NULL,\r\n\tStatic_Sites\tBLOB NOT NULL,\r\n\tPriority\tINTEGER NOT NULL,\r\n    Priority_Monitor BOOL NOT NULL DEFAULT 0,\r\n    TG_Preempt BOOL NOT NULL DEFAULT 0,\r\n\tPRIMARY KEY(TGID)\r\n)";

        private const string createDataVersionTblStr = "CREATE TABLE TG_Data_Version (\r\n\tSchema_Version\tINTEGER NOT NULL,\r\n\tTime_Stamp\tINTEGER NOT NULL,\r\n\tNumber_of_Sites\tINTEGER NOT NULL,\r\n\tTC_Schema_Version INTEGER NOT NULL\r\n)";

        private const string dataVersionInsertStr = "INSERT INTO TG_Data_Version VALUES(@Schema_Version, @Time_Stamp, @Number_of_Sites,@TC_Schema_Version)";

        private const string DataInsertStr = "INSERT INTO TG_Data (TGID,Valid_Sites,Static_Sites,Priority,Priority_Monitor,TG_Preempt) VALUES(@TGID,@Valid_Sites,@Static_Sites,@Priority,@PriorityMonitor,@TG_Preempt)";

        private readonly Utility utility;

        /// <summary>
        /// This order sets the slot order of the parameter array built by GenerateInsertParameters;
        /// every entry needs a case in GenerateInsertParameter, or its slot stays null.
        /// </summary>
        private readonly List<string> columns = new List<string>
        {
            TGID,
            Valid_Sites,
            Static_Sites,
            Priority,
            PriorityMonitor,
            TG_Preempt
        };

        /// <summary>
        /// The DataSet must hold DMR3Sites, TGSASelSite and TGSASiteSelection; Utility reads them
        /// once here, so later changes to those tables are not seen.
        /// </summary>
        internal TGSABatchProvider(DataSet ds)
        {
            utility = new Utility(ds.Tables["DMR3Sites"], ds.Tables["TGSASelSite"], ds.Tables["TGSASiteSelection"]);
        }

        protected override void CreateTable()
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = createTblStr;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Fallback values per column; a name without a case, such as TGID, yields DBNull.Value.
        /// </summary>
        protected object GetDefault(string name)
        {
            switch (name)
            {
                case Valid_Sites:
                    return utility.GetAllSites();
                case Static_Sites:
                    return DefaultStaticSites;
                // This default still goes through the 11-minus inversion in
                // GenerateInsertParameter, so a missing QueuePriority is stored as 5.
                case Priority:
                    return 6;
                case PriorityMonitor:
                    return false;
                case TG_Preempt:
                    return false;
                default:
                    return DBNull.Value;
            }
        }

        protected virtual SQLiteParameter[] GenerateInsertParameters(DataRow row)
        {
            SQLiteParameter[] parameters = new SQLiteParameter[columns.Count];
            for (int i = 0; i < parameters.Length; i++)
            {
                GenerateInsertParameter(row, parameters, i);
            }

            return parameters;
        }

        private void GenerateInsertParameter(DataRow row, SQLiteParameter[] paras, int i)
        {
            string columnName = columns[i];
            switch (columnName)
            {
                // With a selection UUID, the valid-site bitmap comes from that selection in
                // Utility; without one, every known site is marked valid through GetAllSites.
                case Valid_Sites:
                    paras[i] = new SQLiteParameter
                    {
                        ParameterName = columns[i],
                        Value = ((!(row[TGSASiteSelUuid] as Guid?).HasValue) ? GetDefault(columns[i]) : utility.GetTGSASiteListByUuid((row[TGSASiteSelUuid] as Guid?).Value).ValidSites)
                    };
                    break;
                // Without a selection UUID no site is static; with one, the selection's
                // AlwaysStream bitmap is used.
                case Static_Sites:
                    paras[i] = new SQLiteParameter
                    {
                        ParameterName = columns[i],
                        Value = ((!(row[TGSASiteSelUuid] as Guid?).HasValue) ? GetDefault(columns[i]) : utility.GetTGSASiteListByUuid((row[TGSASiteSelUuid] as Guid?).Value).StaticSites)
                    };
                    break;
                case Priority:
                    paras[i] = new SQLiteParameter
                    {
                        ParameterName = columns[i],
                        Value = 11 - ((!(row[QueuePriority] as int?).HasValue) ? ((int)GetDefault(columns[i])) : ((int)row[QueuePriority]))
                    };
                    break;
                case TGID:
                    paras[i] = new SQLiteParameter
                    {
                        ParameterName = columns[i],
                        Value = ((!(row[TalkGroupID] as int?).HasValue) ? ((int)GetDefault(columns[i])) : ((int)row[TalkGroupID]))
                    };
                    break;
                case PriorityMonitor:
                    GenerateParameterPriorityMonitor(row, paras, i);
                    break;
                case TG_Preempt:
                    GenerateParameterTgPreempt(row, paras, i);
                    break;
            }

            // Each value is checked as soon as it is built, so a bad Valid_Sites stops the row
            // before the insert command runs.
            ValidateData(paras[i].ParameterName, paras[i].Value);
        }

        /// <summary>
        /// Accepts source tables that lack the PriorityMonitor column and rows where it is DBNull;
        /// both cases store false.
        /// </summary>
        private void GenerateParameterPriorityMonitor(DataRow row, SQLiteParameter[] paras, int i)
        {
            if (!row.Table.Columns.Contains(PriorityMonitor))
            {
                paras[i] = new SQLiteParameter
                {
                    ParameterName = columns[i],
                    Value = (bool)GetDefault(columns[i])
                };
            }
            else
            {
                paras[i] = new SQLiteParameter
                {
                    ParameterName = columns[i],
                    Value = (((row[PriorityMonitor] as bool?).HasValue) ? ((bool)row[PriorityMonitor]) : ((bool)GetDefault(columns[i])))
                };
            }
        }

        /// <summary>
        /// Same rule as GenerateParameterPriorityMonitor, applied to TG_Preempt.
        /// </summary>
        private void GenerateParameterTgPreempt(DataRow row, SQLiteParameter[] paras, int i)
        {
            if (!row.Table.Columns.Contains(TG_Preempt))
            {
                paras[i] = new SQLiteParameter
                {
                    ParameterName = columns[i],
                    Value = (bool)GetDefault(columns[i])
                };
            }
            else
            {
                paras[i] = new SQLiteParameter
                {
                    ParameterName = columns[i],
                    Value = (((row[TG_Preempt] as bool?).HasValue) ? ((bool)row[TG_Preempt]) : ((bool)GetDefault(columns[i])))
                };
            }
        }

        public override void Insert(DataTable src, int blockSize)
        {
            try
            {
                base.Insert(src, blockSize);
                // Runs only after base.Insert returns without throwing, so the version table is
                // written after all talk group rows.
                GenerateDataVersionTable();
            }
            catch (SQLiteException ex)
            {
                // The connection is disposed on every failure path before rethrowing, so this
                // provider cannot run further commands after a failed insert.
                conn.Dispose();
                // SQLite result code 19 is a constraint violation; it is reported as a duplicated
                // TGID, with the original exception kept as the inner one.
                if (ex.ErrorCode == 19)
                {
                    throw new LegacyCommonException(CommonErrorCode.TGSA_TGIDDuplicated, ex);
                }

                throw;
            }
            catch
            {
                conn.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Creates TG_Data_Version and inserts its single row with fixed schema versions 3 and 7,
        /// the current time and the site figure from Utility.
        /// </summary>
        private void GenerateDataVersionTable()
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = createDataVersionTblStr;
                cmd.ExecuteNonQuery();
                cmd.CommandText = dataVersionInsertStr;
                cmd.Parameters.Add(new SQLiteParameter(Schema_Version, 3));
                cmd.Parameters.Add(new SQLiteParameter(TC_Schema_Version, 7));
                // Local time expressed in DateTime ticks, which count 100-nanosecond units.
                cmd.Parameters.Add(new SQLiteParameter(Time_Stamp, DateTime.Now.Ticks));
                // Holds the highest site ID, not a count of sites; for example, sites 1, 4 and 9
                // give 9. GetMaxSiteID throws if there are no sites.
                cmd.Parameters.Add(new SQLiteParameter(Number_of_Sites, utility.GetMaxSiteID()));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Called by the base class for each row; returns the affected-row count that
        /// ExecuteNonQuery reports.
        /// </summary>
        protected override int InsertARecord(SQLiteCommand cmd, DataRow row)
        {
            cmd.CommandText = DataInsertStr;
            cmd.Parameters.AddRange(GenerateInsertParameters(row));
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Only Valid_Sites is checked. A null or non-byte[] value, or a bitmap with no bit set,
        /// throws TGSA_ValidSitesCannotBeAllZero, and every other column passes.
        /// </summary>
        protected override void ValidateData(string colName, object value)
        {
            CommonErrorCode commonErrorCode = default(CommonErrorCode);
            if (colName == Valid_Sites)
            {
                byte[] validSites = value as byte[];
                if (validSites == null)
                {
                    commonErrorCode = CommonErrorCode.TGSA_ValidSitesCannotBeAllZero;
                }
                else
                {
                    bool flag = false;
                    foreach (byte b in validSites)
                    {
                        if (b != 0)
                        {
                            flag = true;
                            break;
                        }
                    }

                    if (!flag)
                    {
                        commonErrorCode = CommonErrorCode.TGSA_ValidSitesCannotBeAllZero;
                    }
                }
            }

            // default(CommonErrorCode) is the enum's zero value, meaning no problem was found.
            if (commonErrorCode != 0)
            {
                throw new LegacyCommonException(commonErrorCode);
            }
        }
    }
}
