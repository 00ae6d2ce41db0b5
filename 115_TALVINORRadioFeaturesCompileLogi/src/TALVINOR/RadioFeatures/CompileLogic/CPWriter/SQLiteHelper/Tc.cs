/*
 * Writes one row into the SQLite table TC_Config, creating the table first if sqlite_master shows
 * it is missing. A single shared instance holds a fixed map from each column name to its value
 * expression and its SQL type. InsertARecord checks whether the table exists, creates it if
 * needed, then runs an INSERT with the caller's parameters bound. Both the CREATE and the INSERT
 * text are built from the same map with the same filter: a column whose value expression holds "@"
 * is kept only if the caller passed a parameter with that name minus the "@", and a column with a
 * literal value is always kept.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Pritatro.Data.SQLite;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.SQLiteHelper
{
    internal sealed class Tc
    {
        /// <summary>
        /// Assigned once by the static constructor; the private constructor means this is the only
        /// instance.
        /// </summary>
        public static Tc Instance { get; private set; }
        static Tc()
        {
            Instance = new Tc();
        }

        private const string TCDataInsertStr = "INSERT INTO TC_Config({0}) VALUES ({1})";
        private const string TCDataCreateStr = "CREATE TABLE TC_Config ({0})";
        private const string TCDataExistStr = "select count(*) from sqlite_master where type='table' and name=@tableName";

        /// <summary>
        /// The key is the column name. Value.Key is the text placed in the VALUES clause, either a
        /// parameter placeholder or a literal such as "0" for Site_ID. Value.Value is the column
        /// type, sometimes with a DEFAULT clause.
        /// </summary>
        private readonly Dictionary<string, KeyValuePair<string, string>> _tableFieldMapping;

        private Tc() 
        {
            _tableFieldMapping = new Dictionary<string, KeyValuePair<string, string>>()
            {
                {"Network_ID",new KeyValuePair<string, string>("@DMR3SYS_NETWORKID","INTEGER") },
                {"Site_ID",new KeyValuePair<string, string>("0","INTEGER") },
                {"Server_ID",new KeyValuePair<string, string>("@DMR3SYS_CONTROLLERRDEVICEID","INTEGER") },
                {"Redundancy_Group_ID",new KeyValuePair<string, string>("@DMR3SYS_CONTROLLERREDUNDANCYGROUPID","INTEGER") },
                {"Inactivity_Check_Time",new KeyValuePair<string, string>("@DMR3SYS_INACTIVITYCHECKTIMER","INTEGER") },
                {"Ind_Voice_Call_Type",new KeyValuePair<string, string>("@DMR3SYS_INDIVADULEVOICECALLTYPE","BOOL") },
                {"Call_Q_Enable",new KeyValuePair<string, string>("@DMR3SYS_CALL_QUEUE_ENABLED","BOOL") },
                {"ATIA1_IP_Address",new KeyValuePair<string, string>("@CALL_MONITOR_APPLICATION1_IP","TEXT") },
                {"ATIA1_UDP_Port",new KeyValuePair<string, string>("@CALL_MONITOR_APPLICATION1_UDPPORT","INTEGER") },
                {"ATIA2_IP_Address",new KeyValuePair<string, string>("@CALL_MONITOR_APPLICATION2_IP","TEXT") },
                {"ATIA2_UDP_Port",new KeyValuePair<string, string>("@CALL_MONITOR_APPLICATION2_UDPPORT","INTEGER") },
                {"ATIA3_IP_Address",new KeyValuePair<string, string>("@CALL_MONITOR_APPLICATION3_IP","TEXT") },
                {"ATIA3_UDP_Port",new KeyValuePair<string, string>("@CALL_MONITOR_APPLICATION3_UDPPORT","INTEGER") },
                {"Base_IP_Address",new KeyValuePair<string, string>("@DMR3SYS_BASE_IP_ADDRESS","TEXT DEFAULT (null)") },
                {"Base_UDP_Port",new KeyValuePair<string, string>("@DMR3SYS_BASE_UDP_PORT","INTEGER") },
                {"Auth_Enable",new KeyValuePair<string, string>("@DMR3SYS_AUTHREQUIRED","BOOL") },
                {"Stun_Revive_Auth_Enable",new KeyValuePair<string, string>("@DMR3SYS_STUN_REVIVE_AUTH_ENABLE","BOOL") },
                {"INTR_IP_Address",new KeyValuePair<string, string>("@DMR3SYS_CONTROLLER_IP","TEXT DEFAULT (null)") },
                {"INTR_UDP_Port",new KeyValuePair<string, string>("@DMR3SYS_CONTROLLER_UDPPORT","INTEGER") },
                {"CAI_Network_ID",new KeyValuePair<string, string>("@NETSET_CAINETID","INTEGER") },
                {"VI_Enable",new KeyValuePair<string, string>("@DMR3SYS_VOICEINTERRUPT","BOOL") },
                {"Phone_Enable",new KeyValuePair<string, string>("@DMR3SYS_TELEPHONEEN","BOOL") },
                {"Backward_Compatibility",new KeyValuePair<string, string>("@DMR3SYS_BACKWARDCOMPATIBILITY","BOOL DEFAULT true") },
                {"TC_Enable",new KeyValuePair<string, string>("@TC_Enable","BOOL") },
                {"Phone_Call_Type",new KeyValuePair<string, string>("@DMR3SYS_PHONECALLSYSTEMTYPE","BOOL") },
                {"Site_Restriction_Enable",new KeyValuePair<string, string>("@DMR3SYS_SITE_RESTRICTION_ENABLE","BOOL") },
                {"Call_Handover_Enable",new KeyValuePair<string, string>("@DMR3SYS_ENHANCEDCALLHANDOVER","BOOL") },
                {"Call_Start_Mode",new KeyValuePair<string, string>("@DMR3SYS_FASTSTART","INTEGER") },
                {"USBD_Enable",new KeyValuePair<string, string>("@DMR3SYS_USBDLOCATIONPOLLING","BOOL") }
            };
        }

        /// <summary>
        /// Creates TC_Config if it doesn't exist, then inserts a record.
        /// </summary>
        public void InsertARecord(SQLiteConnection tcConn, IEnumerable<SQLiteParameter> pars)
        {
            //Step 1 doesn't exist, create table
            if (!JudgeTableExist(tcConn,"TC_Config"))
            {
                // The created table gets only the columns that pass CanContinue for this call's
                // parameters, so the columns of an existing table are set by the call that first
                // created it.
                using (SQLiteCommand command = new SQLiteCommand(this.BuildCreateString(pars), tcConn))
                {
                    command.ExecuteNonQuery();
                }
            }
            //Step 2 insert the record
            using (SQLiteCommand command = new SQLiteCommand(this.BuildInsertString(pars), tcConn))
            {
                // All supplied parameters are bound, including any that the generated statement
                // never references.
                command.Parameters.AddRange(pars.ToArray());
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The prerequisite is need make sure TC_Config is exist;
        /// </summary>
        private string BuildInsertString(IEnumerable<SQLiteParameter> lstPars)
        {
            string fieldNames = string.Empty;
            string fieldValues = string.Empty;
            // For example, if pars holds only "DMR3SYS_NETWORKID", infos keeps Network_ID and
            // Site_ID, giving the columns Network_ID,Site_ID and the values @DMR3SYS_NETWORKID,0.
            // If pars is empty, only Site_ID with the value 0 remains.
            var infos=this._tableFieldMapping.Where(tableKey => this.CanContinue(lstPars, tableKey.Key));
            // infos is a lazy query, so the filter runs again for each Select. Both runs see the
            // same parameters, so the names and values stay paired.
            fieldNames = string.Join(",", infos.Select(x => x.Key));
            fieldValues = string.Join(",", infos.Select(x => x.Value.Key));
            return string.Format(TCDataInsertStr, fieldNames, fieldValues);
        }

        private string BuildCreateString(IEnumerable<SQLiteParameter> lstPars)
        {
            // Uses the same CanContinue filter as BuildInsertString, so for one set of parameters
            // the created columns match the inserted columns; for example "Network_ID
            // INTEGER,Site_ID INTEGER".
            var tableDefinitions = this._tableFieldMapping.Keys.Where(tableName => this.CanContinue(lstPars, tableName)).Select(tableName => tableName + " " + this._tableFieldMapping[tableName].Value);
            string tableColumnDefinition = string.Join(",", tableDefinitions);
            return string.Format(TCDataCreateStr, tableColumnDefinition);
        }
        private bool CanContinue(IEnumerable<SQLiteParameter> lstPars, string tableName)
        {
            bool canInsert = true;
            // An expression without "@" is a literal written straight into the SQL, so it needs no
            // parameter and always passes.
            if (this._tableFieldMapping[tableName].Key.Contains("@"))
            {
                // Callers must name their parameters without the "@" prefix. string.Equals is
                // ordinal and case-sensitive, so "dmr3sys_networkid" would not match.
                string fieldname = this._tableFieldMapping[tableName].Key.Replace("@", "");
                canInsert = lstPars.Any(a => a.ParameterName.Equals(fieldname));
            }
            return canInsert;
        }

        /// <summary>
        /// Judge whether the given table exists or not
        /// </summary>
        private bool JudgeTableExist(SQLiteConnection tcConn,string tableName)
        {
            bool isExist = false;
            using (SQLiteCommand command = new SQLiteCommand(TCDataExistStr, tcConn))
            {
                // The table name is bound as a parameter rather than formatted into the query
                // text.
                command.Parameters.AddWithValue("@tableName", tableName);
                using (IDataReader tableData = command.ExecuteReader())
                {
                    // count(*) returns one row, so Read normally succeeds; any count above zero
                    // means a table with that name exists.
                    isExist = tableData.Read() && tableData.GetInt32(0)>0;
                }
            }
            return isExist;
        }
    }
}
