/*
 * Converts each row of a provisioning DataTable into a record of the SQLite SAC_Data table, then
 * writes a one-row SAC_Data_Version table once all rows are in. Insert runs the base insert and
 * then the version table, and InsertARecord binds one parameter per entry of columns through
 * GenerateInsertParameter. Values missing from a source row fall back to GetDefaultValue. Site
 * UUIDs are resolved through the nested Utility, which builds its lookup tables once in the
 * constructor from three DataSet tables. Site sets are 113-byte bitmasks with one bit per site ID,
 * and capabilities are a 4-byte bitmask; Valid_Sites is checked by ValidateData before a row is
 * written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Pritatro.Common;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.Data.SQLite;

namespace TALVINOR.CMDBLL.SpecialLogic
{
    [ProvisioningSpecialHandling.BatchProvider(TableName = "SAC_Data", CPVersion = "DEFAULT")]
    internal class SACBatchProvider : ProvisioningSpecialHandling.BatchProviderBase
    {
        /// <summary>
        /// These names do double duty as source-row column names and as SQLite parameter names, and
        /// the switches below compare against them, so a changed value must still match the source
        /// tables and the @ names in DataInsertStr.
        /// </summary>
        private const string SUID = "SUID";
        private const string Access = "Access";
        private const string Priority = "Priority";
        private const string Valid_Sites = "Valid_Sites";
        private const string Capabilities = "Capabilities";
        private const string ESN = "ESN";
        private const string Phone_GW_Site_ID = "Phone_GW_Site_ID";
		private const string Recording_Site_ID = "Recording_Site_ID";
        private const string UserDomainID = "UserDomainID";

        /// <summary>
        /// Names of boolean flag columns read from the source row; each one becomes a single bit of
        /// the Capabilities blob.
        /// </summary>
        private const string GroupDataCall = "GroupDataCall";
        private const string IndividualDataCall = "IndividualDataCall";
        private const string GroupVoiceCall = "GroupVoiceCall";
        private const string IndividualVoiceCall = "IndividualVoiceCall";
        private const string BroadcastVoiceCall = "BroadcastVoiceCall";
        private const string MultiSiteAllCall = "MultiSiteAllCall";
        private const string SiteAllCall = "SiteAllCall";
        private const string TelephoneCall = "TelephoneCall";
        private const string EmergencyCall = "EmergencyCall";
        private const string RemoteMonitor = "RemoteMonitor";
        private const string ShortDataCall = "ShortDataCall";
        private const string InitiateStunRevive = "InitiateStunRevive";
        private const string CallAlert = "CallAlert";
        private const string RadioCheckTX = "RadioCheckTX";
        private const string StatusCall = "StatusCall";
        private const string SystemAllCallTx = "SystemAllCallTx";
        private const string KillRX = "KillRX";
        private const string KillTx = "KillTx";
        private const string DgnaRx = "DgnaRx";
        private const string Preempt = "Preempt";
        private const string VoiceInterruptTX = "VoiceInterruptTX";
        private const string ReceiveIndividualVoiceCall = "ReceiveIndividualVoiceCall";
        private const string ReceiveStunRevive = "ReceiveStunRevive";
        private const string ReceiveRemoteMonitor = "ReceiveRemoteMonitor";
        private const string ReceiveTelephoneCall = "ReceiveTelephoneCall";
        /// <summary>
        /// Source-row columns that feed target columns under other names: RadioID becomes SUID,
        /// EnableOnSystem becomes Access, QueuePriority becomes Priority, and the UUID columns
        /// become site masks or site IDs.
        /// </summary>
        private const string DeviceType = "DeviceType";
        private const string RadioID = "RadioID";
        private const string PhysicalSerialNumber = "PhysicalSerialNumber";
        private const string EnableOnSystem = "EnableOnSystem";
        private const string QueuePriority = "QueuePriority";
        private const string SACSiteSelUuid = "SACSiteSelUuid";
        private const string TelephoneGatewayUuid = "TelephoneGatewayUuid";
        private const string RecordingSiteUuid = "RecordingSiteUuid";
        private const string VIEA = "VIEA";

        private const string Schema_Version = "Schema_Version";
        private const string TC_Schema_Version = "TC_Schema_Version";
        private const string Time_Stamp = "Time_Stamp";
        private const string Number_of_Sites = "Number_of_Sites";

        /// <summary>
        /// The parameter list matches the entries of columns, so the UserDomainID parameter fills
        /// the User_Domain_ID column.
        /// </summary>
        private const string DataInsertStr = "INSERT INTO SAC_Data (SUID,Access,Priority,Valid_Sites,Capabilities,ESN,Phone_GW_Site_ID,Recording_Site_ID, User_Domain_ID) VALUES(@SUID,@Access,@Priority,@Valid_Sites,@Capabilities,@ESN,@Phone_GW_Site_ID,@Recording_Site_ID, @UserDomainID)";

        /// <summary>
        /// SUID is the primary key and comes from RadioID, so two source rows with the same RadioID
        /// break the constraint, and Insert reports that as InsertSQLiteDBRecordsFailure.
        /// </summary>
        private const string createTBLStr =
            @"CREATE TABLE SAC_Data (
    SUID INTEGER PRIMARY KEY  NOT NULL  UNIQUE ,
    Access INTEGER NOT NULL ,
    Priority INTEGER NOT NULL ,
    Valid_Sites BLOB NOT NULL ,
    Capabilities BLOB NOT NULL ,
    ESN TEXT NOT NULL  DEFAULT 0,
    Phone_GW_Site_ID INTEGER,
    Recording_Site_ID INTEGER,
    User_Domain_ID INTEGER DEFAULT 0
)";
        /// <summary>
        /// Created by GenerateDataVersionTable only after every data row has been inserted.
        /// </summary>
        private const string createDataVersionTblStr =
@"CREATE TABLE SAC_Data_Version (
	Schema_Version	INTEGER NOT NULL,
	Time_Stamp	INTEGER NOT NULL,
	Number_of_Sites	INTEGER NOT NULL,
    TC_Schema_Version INTEGER NOT NULL
)";

        private const string dataVersionInsertStr = "INSERT INTO SAC_Data_Version VALUES(@Schema_Version, @Time_Stamp, @Number_of_Sites,@TC_Schema_Version)";

        private readonly Utility utility;
        /// <summary>
        /// The order of this list sets the order of the parameter array. Each entry needs a case in
        /// GenerateInsertParameter, or its slot stays null and reading ParameterName in
        /// GenerateInsertParameters throws.
        /// </summary>
        private readonly List<string> columns = new List<string> { SUID, Access, Priority, Valid_Sites, Capabilities, ESN, Phone_GW_Site_ID, Recording_Site_ID, UserDomainID };
        public SACBatchProvider(DataSet ds)
        {
            // The DataSet must hold the DMR3Sites, SACSelSite and SACSiteSelection tables. Utility
            // reads them once here, so later changes to those tables are not seen by this
            // provider.
            utility = new Utility(ds.Tables["DMR3Sites"], ds.Tables["SACSelSite"], ds.Tables["SACSiteSelection"]);
        }

        /// <summary>
        /// Builds one parameter per entry of columns and validates each one as soon as it is built.
        /// An invalid Valid_Sites mask therefore throws before the insert command runs for that
        /// row.
        /// </summary>
        protected virtual SQLiteParameter[] GenerateInsertParameters(DataRow row)
        {
            SQLiteParameter[] paras = new SQLiteParameter[columns.Count];
            for (int i = 0; i < paras.Length; i++)
            {
                GenerateInsertParameter(row, paras, i);
                ValidateData(paras[i].ParameterName, paras[i].Value);
            }
            return paras;
        }

        private void GenerateInsertParameter(DataRow row, SQLiteParameter[] paras, int i)
        {
            var col = columns[i];

            switch (col)
            {
                case SUID:
                    {
                        // SUID is copied unchanged from RadioID.
                        paras[i] = new SQLiteParameter
                                   {
                                       ParameterName = columns[i],
                                       Value = row[RadioID]
                                   };
                    }
                    break;
                case Access:
                    {
                        // A DBNull or non-bool EnableOnSystem gives null from the as-cast, so
                        // Access falls back to the default true.
                        paras[i] = new SQLiteParameter
                        {
                            ParameterName = columns[i],
                            Value = row[EnableOnSystem] as bool? ?? (bool)GetDefaultValue(columns[i],null)
                        };
                    }
                    break;
                case ESN:
                    {
                        // A null, empty or non-string serial number stores the string "0", the
                        // same as the column default.
                        paras[i] = new SQLiteParameter
                                   {
                                       ParameterName = columns[i],
                                       Value = !string.IsNullOrEmpty(row[PhysicalSerialNumber] as string) ? row[PhysicalSerialNumber] : GetDefaultValue(columns[i], null)
                                   };
                    }
                    break;
                case Valid_Sites:
                    {
                        // With no site-selection UUID, the mask is every RF site or every gateway
                        // site, chosen from DeviceType. With a UUID, it is that selection's mask
                        // built by Utility. Either result then goes through ValidateData, which
                        // rejects an all-zero mask.
                        paras[i] = new SQLiteParameter
                        {
                            ParameterName = columns[i],
                            Value = row[SACSiteSelUuid] as Guid? == null ? GetDefaultValue(Valid_Sites, row[DeviceType]) : utility.GetSACSiteListByUuid(row[SACSiteSelUuid] as Guid? ?? Guid.Empty).ValidSites
                        };
                    }
                    break;
                case Capabilities:
                    {
                        // Packs the boolean flag columns into a 4-byte bitmask; see
                        // HandleCapabilities.
                        paras[i] = new SQLiteParameter
                                   {
                                       ParameterName = columns[i],
                                       Value = HandleCapabilities(row)
                                   };
                    }
                    break;
                case Priority:
                    {
                        // Stores the queue priority inverted as 11 minus it. A QueuePriority of 1
                        // is stored as 10, 10 is stored as 1, and a missing value uses the default
                        // 6 and is stored as 5.
                        paras[i] = new SQLiteParameter
                                   {
                                       ParameterName = columns[i],
                                       Value = 11-(row[QueuePriority] as int? ?? (int)GetDefaultValue(Priority,null))
                                   };
                    }
                    break;
                case Recording_Site_ID:
                    {
                        // A recording-site UUID is replaced by that site's numeric ID, and a
                        // missing UUID stores NULL. A UUID that is not in the site table makes
                        // GetSiteIDByUuid throw ArgumentOutOfRangeException, which ends the whole
                        // Insert.
                        paras[i] = new SQLiteParameter
                        {
                            ParameterName = columns[i],
                            Value = row[RecordingSiteUuid] as Guid? == null ? GetDefaultValue(columns[i], null) : utility.GetSiteIDByUuid(row[RecordingSiteUuid] as Guid? ?? Guid.Empty)
                        };
                    }
                    break;
                case Phone_GW_Site_ID:
                    {
                        // Resolved the same way as Recording_Site_ID: a missing UUID stores NULL,
                        // and an unknown UUID throws.
                        paras[i] = new SQLiteParameter
                        {
                            ParameterName = columns[i],
                            Value = row[TelephoneGatewayUuid] as Guid? == null ? GetDefaultValue(columns[i], null) : utility.GetSiteIDByUuid(row[TelephoneGatewayUuid] as Guid? ?? Guid.Empty)
                        };
                    }
                    break;
                case UserDomainID:
                    {
                        // Handled apart from the other columns because the source table may not
                        // have this column at all.
                        GenerateParameterUserDomainID(row, paras, i);
                    }
                    break;
            }
        }


        private void GenerateParameterUserDomainID(DataRow row, SQLiteParameter[] paras, int i)
        {
            // Reading row[UserDomainID] on a table without that column would throw
            // ArgumentException, so such tables get the default 0 instead.
            if (!row.Table.Columns.Contains(UserDomainID))
            {
                paras[i] = new SQLiteParameter
                {
                    ParameterName = columns[i],
                    Value = (int)GetDefaultValue(UserDomainID, null)
                };
            }
            else
            {
                paras[i] = new SQLiteParameter
                {
                    ParameterName = columns[i],
                    Value = row[UserDomainID] as int? ?? (int)GetDefaultValue(UserDomainID, null)
                };
            }
        }

        
        /// <summary>
        /// Sets one bit of capacities for the flag column col. The value comes from the row when
        /// the column exists and holds a bool, and from GetDefaultValue otherwise. Each flag passed
        /// in needs a bool default there, because the cast throws for the DBNull that unknown names
        /// return. Bits are only ORed in, so the array must start zeroed.
        /// </summary>
        private void HandleCapacitiesBit(DataRow r, string col, byte[] capacities)
        {
            byte val = 0;
            // A missing column, a DBNull value or a non-bool value all count as absent, so the
            // default decides the bit.
            if (!r.Table.Columns.Contains(col) || r[col] as bool? == null)
            {
                if ((bool)GetDefaultValue(col, null))
                {
                    val = 1;
                }
            }
            else if (((bool)(r[col])))
            {
                val = 1;
            }
            // Each flag has a fixed byte and bit position. For example, KillTx with val 1 runs
            // capacities[1] |= 0x10. A column with no case here leaves the array unchanged.
            switch (col)
            {
                case GroupDataCall:
                    {
                        capacities[0] |= val;
                    }
                    break;
                case IndividualDataCall:
                    {
                        capacities[0] |= (byte)(val << 1);
                    }
                    break;
                case GroupVoiceCall:
                    {
                        capacities[0] |= (byte)(val << 2);
                    }
                    break;
                case IndividualVoiceCall:
                    {
                        capacities[0] |= (byte)(val << 3);
                    }
                    break;
                case BroadcastVoiceCall:
                    {
                        capacities[0] |= (byte)(val << 4);
                    }
                    break;
                case MultiSiteAllCall:
                    {
                        capacities[0] |= (byte)(val << 5);
                    }
                    break;
                case SiteAllCall:
                    {
                        capacities[0] |= (byte)(val << 6);
                    }
                    break;
                case TelephoneCall:
                    {
                        capacities[0] |= (byte)(val << 7);
                    }
                    break;
                case EmergencyCall:
                    {
                        capacities[1] |= val;
                    }
                    break;
                case RemoteMonitor:
                    {
                        capacities[1] |= (byte)(val << 1);
                    }
                    break;
                case ShortDataCall:
                    {
                        capacities[1] |= (byte)(val << 2);
                    }
                    break;
                case InitiateStunRevive:
                    {
                        capacities[1] |= (byte)(val << 3);
                    }
                    break;
                case KillTx:
                    {
                        capacities[1] |= (byte)(val << 4);
                    }
                    break;
                case CallAlert:
                    {
                        capacities[1] |= (byte)(val << 5);
                    }
                    break;
                case RadioCheckTX:
                    {
                        capacities[1] |= (byte)(val << 6);
                    }
                    break;
                case VoiceInterruptTX:
                    {
                        capacities[1] |= (byte)(val << 7);
                    }
                    break;
                case ReceiveIndividualVoiceCall:
                    {
                        capacities[2] |= val;
                    }
                    break;
                case ReceiveStunRevive:
                    {
                        capacities[2] |= (byte)(val << 1);
                    }
                    break;
                case KillRX:
                    {
                        capacities[2] |= (byte)(val << 2);
                    }
                    break;
                case DgnaRx:
                    {
                        capacities[3] |= (byte)(val << 2);
                    }
                    break;
                case ReceiveRemoteMonitor:
                    {
                        capacities[2] |= (byte)(val << 3);
                    }
                    break;
                case ReceiveTelephoneCall:
                    {
                        capacities[2] |= (byte)(val << 4);
                    }
                    break;
                // Bit 5 of byte 2 is set by no flag, and bit 7 is set by HandleCapabilities from
                // DeviceType.
                case SystemAllCallTx:
                    {
                        capacities[2] |= (byte)(val << 6);
                    }
                    break;

                case StatusCall:
                    {
                        capacities[3] |= val;
                    }
                    break;
                case Preempt:
                    {
                        capacities[3] |= (byte)(val << 1);
                    }
                    break;
                case VIEA:
                    {
                        capacities[3] |= (byte)(val << 3);
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds the Capabilities blob by setting each flag's bit in turn. For a row that has none
        /// of the flag columns, the defaults give byte 0 = 0x0E, byte 1 = 0x21, byte 2 = 0x1F (0x9F
        /// for the four listed device types) and byte 3 = 0x00. DeviceType must hold an integer
        /// text: DBNull turns into an empty string, and int.Parse then throws FormatException.
        /// </summary>
        private byte[] HandleCapabilities(DataRow r)
        {
            byte[] capacities = new byte[4];

            /// ByteArray[0]=xxxxxxxx
            /// GroupDataCall=xxxxxxx1
            HandleCapacitiesBit(r, GroupDataCall, capacities);
            /// IndividualDataCall=xxxxxx1x
            HandleCapacitiesBit(r, IndividualDataCall, capacities);
            /// GroupVoiceCall=xxxxx1xx
            HandleCapacitiesBit(r, GroupVoiceCall, capacities);
            /// IndividualVoiceCall=xxxx1xxx
            HandleCapacitiesBit(r, IndividualVoiceCall, capacities);
            /// BroadcastVoiceCall=xxx1 xxxx
            HandleCapacitiesBit(r, BroadcastVoiceCall, capacities);
            /// MultiSiteAllCall=xx1x xxxx
            HandleCapacitiesBit(r, MultiSiteAllCall, capacities);
            /// SiteAllCall=x1xx xxxx
            HandleCapacitiesBit(r, SiteAllCall, capacities);
            /// TelephoneCall=1xxx xxxx
            HandleCapacitiesBit(r, TelephoneCall, capacities);

            /// ByteArray[1]=xxxxxxxx
            /// EmergencyCall=xxxxxxx1
            HandleCapacitiesBit(r, EmergencyCall, capacities);
            /// RemoteMonitor=xxxxxx1x
            HandleCapacitiesBit(r, RemoteMonitor, capacities);
            /// ShortDataCall=xxxxx1xx
            HandleCapacitiesBit(r, ShortDataCall, capacities);
            /// InitiateStunRevive=xxxx1xxx
            HandleCapacitiesBit(r, InitiateStunRevive, capacities);
            /// KillTx=xxx1 xxxx
            HandleCapacitiesBit(r, KillTx, capacities);
            /// CallAlert=xx1x xxxx
            HandleCapacitiesBit(r, CallAlert, capacities);
            /// RadioCheckTX=x1xx xxxx
            HandleCapacitiesBit(r, RadioCheckTX, capacities);
            /// VoiceInterruptTX=1xxx xxxx
            HandleCapacitiesBit(r, VoiceInterruptTX, capacities);

            /// ByteArray[2]=xxxxxxxx
            /// ReceiveIndividualVoiceCall=xxxxxxx1
            HandleCapacitiesBit(r, ReceiveIndividualVoiceCall, capacities);
            /// ReceiveStunRevive=xxxxxx1x
            HandleCapacitiesBit(r, ReceiveStunRevive, capacities);
            /// KillRX=xxxxx1xx
            HandleCapacitiesBit(r, KillRX, capacities);
            /// DgnaRx: ByteArray[3]=xxxxx1xx
            HandleCapacitiesBit(r, DgnaRx, capacities);
            /// ReceiveRemoteMonitor=xxxx1xxx
            HandleCapacitiesBit(r, ReceiveRemoteMonitor, capacities);
            /// ReceiveTelephoneCall=xxx1 xxxx
            HandleCapacitiesBit(r, ReceiveTelephoneCall, capacities);
            /// SkipSysAllCallTx=x1xx xxxx
            HandleCapacitiesBit(r, SystemAllCallTx, capacities);

            /// ByteArray[3]=xxxxxxxx
            /// StatusCall=xxxxxxx1
            HandleCapacitiesBit(r, StatusCall, capacities);
            /// Preempt=xxxxxx1x
            HandleCapacitiesBit(r, Preempt, capacities);
            /// VIEA=xxxx 1xxx
            HandleCapacitiesBit(r, VIEA, capacities);

            /// Byte[2]|=1xxx xxxx for radios, gateways and consoles
            if(int.Parse(r[DeviceType].ToString(),NumberFormatInfo.InvariantInfo)==SAC_DEVICETYPE_Lov.PRITATRODEVICE.Value||
                int.Parse(r[DeviceType].ToString(),NumberFormatInfo.InvariantInfo)==SAC_DEVICETYPE_Lov.DATAGATEWAY.Value||
                int.Parse(r[DeviceType].ToString(), NumberFormatInfo.InvariantInfo) == SAC_DEVICETYPE_Lov.VOICEGATEWAY.Value||
                int.Parse(r[DeviceType].ToString(), NumberFormatInfo.InvariantInfo) == SAC_DEVICETYPE_Lov.CONSOLE.Value)
            {
                // Bit 7 of byte 2 comes from no source column; only the device type decides it.
                capacities[2] |= (1<<7);
            }

            return capacities;
        }

        /// <summary>
        /// Uses conn, the connection held by the base class, and creates only SAC_Data. The version
        /// table is created later by GenerateDataVersionTable.
        /// </summary>
        protected override void CreateTable()
        {
            using (SQLiteCommand cmd = conn.CreateCommand())
            {

                cmd.CommandText = createTBLStr;
                cmd.ExecuteNonQuery();
            }

        }

        /// <summary>
        /// Runs the base insert and then writes the version table. On any failure the connection is
        /// disposed before the exception leaves, so the provider cannot go on using it afterwards.
        /// SQLite error 19 (constraint, such as a duplicate SUID) is wrapped as
        /// InsertSQLiteDBRecordsFailure, and every other exception is rethrown unchanged.
        /// </summary>
        public override void Insert(DataTable src, int blockSize)
        {
            try
            {
                base.Insert(src, blockSize);
                // Runs only after every row went in, so the version table exists only when all
                // rows were inserted.
                GenerateDataVersionTable();
            }
            catch (SQLiteException se)
            {
                conn.Dispose();
                // SQLITE_CONSTRAINT
                if (se.ErrorCode == 19)
                {
                    throw new LegacyCommonException(CommonErrorCode.InsertSQLiteDBRecordsFailure, se);
                }
                else
                {
                    throw;
                }
            }
            catch
            {
                conn.Dispose();
                throw;
            }
           
        }

        /// <summary>
        /// Sets the insert text and binds this row's parameters, which may throw from validation or
        /// site lookups. Returns what ExecuteNonQuery reports, which is 1 for a row that was
        /// inserted.
        /// </summary>
        protected override int InsertARecord(SQLiteCommand cmd, DataRow row)
        {
            cmd.CommandText = DataInsertStr;
            cmd.Parameters.AddRange(GenerateInsertParameters(row));

            return cmd.ExecuteNonQuery();
        }


        /// <summary>
        /// Creates the version table and writes its single row. The two schema numbers are fixed
        /// constants. Time_Stamp is DateTime.Now.Ticks, which counts 100-nanosecond intervals in
        /// local time. Number_of_Sites is the highest site ID, not a count of sites: sites 1, 5 and
        /// 9 give 9.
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
                cmd.Parameters.Add(new SQLiteParameter(Time_Stamp, DateTime.Now.Ticks));
                cmd.Parameters.Add(new SQLiteParameter(Number_of_Sites, utility.GetMaxSiteID()));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the fallback for a column or flag name. arg is read only for Valid_Sites, where
        /// it carries the device type. Flags return bool, Priority and UserDomainID return int, and
        /// any name not listed returns DBNull.
        /// </summary>
        protected object GetDefaultValue(string name, object arg)
        {
            switch (name)
            {
                case GroupDataCall:
                case TelephoneCall:
                case RemoteMonitor:
                case ShortDataCall:
                case BroadcastVoiceCall:
                case InitiateStunRevive:
                case MultiSiteAllCall:
                case VoiceInterruptTX:
                case SiteAllCall:
                case RadioCheckTX:
                case StatusCall:
                case VIEA:
                case SystemAllCallTx:
                case KillTx:
                case DgnaRx:
                case Preempt:
                    // Flags that are off unless the source row turns them on.
                    return false;

                case EmergencyCall:
                case IndividualDataCall:
                case KillRX:
                case Access:
                case GroupVoiceCall:
                case IndividualVoiceCall:
                case CallAlert:
                case ReceiveIndividualVoiceCall:
                case ReceiveStunRevive:
                case ReceiveRemoteMonitor:
                case ReceiveTelephoneCall:
                    // Flags, plus Access, that are on unless the source row turns them off.
                    return true;
                // This default is a queue priority that GenerateInsertParameter then inverts, so
                // it is stored as 5.
                case Priority:
                    //VST-2604 moved to 11-Priority
                    return 6;
                case Valid_Sites:
                    int deviceType;
                    if (arg == null || !int.TryParse(arg.ToString(),out deviceType))
                    {
                        deviceType = SAC_DEVICETYPE_Lov.PRITATRODEVICE.Value.Value;
                    }
                    // A missing or unparsable device type is treated as a Pritatro device. It
                    // therefore gets the RF-site mask.
                    if ( deviceType== SAC_DEVICETYPE_Lov.DATAGATEWAY.Value ||
                            deviceType== SAC_DEVICETYPE_Lov.VOICEGATEWAY.Value||
                            deviceType== SAC_DEVICETYPE_Lov.CONSOLE.Value)
                    {
                        // Returns Utility's own array, not a copy, so every row that uses this
                        // default shares the same mask instance.
                        return utility.GetAllGWSites();
                    }
                    else
                    {
                        return utility.GetAllRFSites();
                    }
                case ESN:
                    // A string, to match the TEXT column.
                    return "0";
                case Phone_GW_Site_ID:
                case Recording_Site_ID:
                    // Stored as NULL in the nullable site-ID columns.
                    return DBNull.Value;
                case UserDomainID:
                    return 0;
            }
            return DBNull.Value;
        }

        /// <summary>
        /// Only Valid_Sites is checked: a value that is not a byte array, or one whose bytes are
        /// all zero, throws InvalidSACSite. This rejects a site selection with no sites
        /// (SACSiteList.Empty), and a default mask when the DataSet has no site of the needed kind.
        /// </summary>
        protected override void ValidateData(string colName, object value)
        {
            CommonErrorCode errorCode = CommonErrorCode.NoError;
            if (colName == Valid_Sites)
            {
                var vStie = value as byte[];
                if (vStie == null)
                {
                    errorCode = CommonErrorCode.InvalidSACSite;
                }
                else
                {
                    bool hasNonZeroByte = false;
                    foreach (var b in vStie)
                    {
                        if (b != 0)
                        {
                            hasNonZeroByte = true;
                            break;
                        }
                    }

                    if (!hasNonZeroByte)
                    {
                        errorCode = CommonErrorCode.InvalidSACSite;
                    }
                }
            }
            if (errorCode != CommonErrorCode.NoError)
            {
                throw new LegacyCommonException(errorCode);
            }
        }

        /// <summary>
        /// Holds site lookups built once from the DataSet tables. Site sets are 113-byte masks
        /// where site ID n sets bit n % 8 of byte n &gt;&gt; 3, which covers site IDs 0 to 903.
        /// </summary>
        protected class Utility
        {
            private const string SiteUuid = "SiteUuid";
            private const string SiteId = "SiteId";
            private const string SiteType = "SiteType";
            /// <summary>
            /// Maps site UUID to numeric site ID, for every row of the site table.
            /// </summary>
            private Dictionary<Guid, int> siteList;
            /// <summary>
            /// Masks of every RF site and every other (gateway) site, filled by InitSites.
            /// </summary>
            private byte[] allRFSites;
            private byte[] allGWSites;
            
            private const string SiteSelUuid = "SACSiteSelUuid";
            /// <summary>
            /// Maps site-selection UUID to the mask of the sites in that selection.
            /// </summary>
            private Dictionary<Guid, SACSiteList> sacSiteList;

            internal class  SACSiteList
            {
                internal byte[] ValidSites { get; set; }

                /// <summary>
                /// A single shared all-zero instance given to every selection that has no sites;
                /// ValidateData rejects its mask.
                /// </summary>
                internal static readonly SACSiteList Empty = new SACSiteList { ValidSites = Enumerable.Repeat((byte)0, 113).ToArray() };
            }

            internal Utility(DataTable sites, DataTable sacSites, DataTable siteSelection)
            {
                // The order matters, because InitSACSiteList looks up site IDs in the siteList
                // that InitSites fills.
                InitSites(sites);
                InitSACSiteList(sacSites, siteSelection);
            }

            private void InitSites(DataTable sites)
            {
                this.siteList=new Dictionary<Guid, int>();
                allRFSites=Enumerable.Repeat<byte>(0,113).ToArray();
                allGWSites=Enumerable.Repeat<byte>(0,113).ToArray();
                foreach (DataRow r in sites.Rows)
                {
                    // Only the RF-site type goes to allRFSites; any other type value counts as a
                    // gateway site.
                    string type = r[SiteType].ToString();
                    // A SiteId or SiteUuid that is DBNull or of another type makes .Value throw
                    // InvalidOperationException, and a repeated UUID makes Add throw.
                    int siteID = (r[SiteId] as int?).Value;
                    this.siteList.Add((r[SiteUuid] as Guid?).Value, siteID);
                    if (type == SLIST_TYPE_Lov.RFSITE.Key)
                    {
                        // For site ID 10, 10 >> 3 = 1 and 10 % 8 = 2, so byte 1 gets 0x04. A site
                        // ID above 903 indexes past the 113 bytes and throws
                        // IndexOutOfRangeException.
                        allRFSites[siteID >> 3] |= (byte)(1 << (siteID % 8));
                    }
                    else
                    {
                        allGWSites[siteID >> 3] |= (byte)(1 << (siteID % 8));
                    }
                }
            }

            private void InitSACSiteList(DataTable sacSites, DataTable siteSelection)
            {
                this.sacSiteList = new Dictionary<Guid, SACSiteList>();
                foreach (DataRow r in sacSites.Rows)
                {
                    // Each row links one selection to one site. The site must exist in the site
                    // table, or the dictionary indexer throws KeyNotFoundException.
                    var sacGUID = (r[SiteSelUuid] as Guid?).Value;
                    var siteID = this.siteList[(r[SiteUuid] as Guid?).Value];
                    if (!this.sacSiteList.ContainsKey(sacGUID))
                    {
                        this.sacSiteList.Add(sacGUID,new SACSiteList{ValidSites = new byte[113]});
                    }
                    // Rows for the same selection OR their bits into one mask, so a repeated
                    // site-selection row changes nothing.
                    this.sacSiteList[sacGUID].ValidSites[siteID>>3] |= (byte)(1<<(siteID%8));
                }
                // Adds selections that have no member rows, so they map to the empty mask instead
                // of being missing.
                foreach (DataRow r in siteSelection.Rows)
                {
                    // A row whose Uuid is not a Guid is skipped, and a selection already added
                    // from its member rows keeps its mask.
                    var sacGUID = r["Uuid"] as Guid?;
                    if (sacGUID!=null&&!this.sacSiteList.ContainsKey(sacGUID.Value))
                    {
                        this.sacSiteList.Add(sacGUID.Value, SACSiteList.Empty);
                    }
                }
            }

            internal bool IsSiteExisted(Guid uuid)
            {
                return this.siteList.ContainsKey(uuid);
            }

            internal int GetSiteIDByUuid(Guid uuid)
            {
                if (siteList.ContainsKey(uuid))
                {
                    return siteList[uuid];
                }

                // Any UUID not in the site table ends up here, including Guid.Empty.
                throw new ArgumentOutOfRangeException("uuid",
                                                      string.Format(CultureInfo.InvariantCulture,
                                                                    "the site with uuid {0} does not existed!", uuid));
            }

            internal SACSiteList GetSACSiteListByUuid(Guid uuid)
            {
                // Returns null for a selection UUID that neither table defined.
                return sacSiteList.ContainsKey(uuid) ? sacSiteList[uuid] : null;
            }

            internal int GetMaxSiteID()
            {
                // Max over an empty site table throws InvalidOperationException, so
                // GenerateDataVersionTable needs at least one site.
                return siteList.Values.Max();
            }

            internal byte[] GetAllRFSites()
            {
                // Returns the stored array itself, so a caller that writes into it changes the
                // mask for every later row.
                return allRFSites;
            }

            internal byte[] GetAllGWSites()
            {
                return allGWSites;
            }
        }
    }
}
