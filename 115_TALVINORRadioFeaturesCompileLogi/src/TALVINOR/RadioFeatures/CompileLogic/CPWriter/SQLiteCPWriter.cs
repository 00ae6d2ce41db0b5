/*
 * Turns codeplug records into up to four SQLite database files in a temporary folder, then packs
 * those files into the output. WriteCPHeader creates the folder, opens one connection per file tag
 * and creates that file's tables. WriteBlockHeader routes each supported record, by its parent
 * block name, to a handler that inserts rows into the matching database. WriteCPTailer closes the
 * connections, writes out every file that received a data row, and deletes the folder. The
 * connections, the folder path and the list of tags to emit are shared by all three phases, so
 * WriteCPHeader must run before any block is written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.DataContract;
using BL.Core.Interface;
using Pritatro.Data.SQLite;
using TALVINOR.RadioFeatures.CompileLogic.CPWriter.SQLiteHelper;
using Environment = System.Environment;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter
{
    /// <summary>
    /// Each instance works in its own GUID-named folder. The ILeaf part lets callers ask which
    /// block names this writer accepts.
    /// </summary>
    internal class SQLiteCPWriter : BL.Compile.Interface.CPWriter, ILeaf
    {
        #region constants
        /// <summary>
        /// Site announcement file schema: one row per SiteID, with the announcement site list
        /// stored as a BLOB.
        /// </summary>
        private const string SADataCreatStr =
            #region SA Data Insert
            "CREATE TABLE Site_Announcement_Data (\r\n\tSiteID\tINTEGER NOT NULL UNIQUE,\r\n\tAnn_Duration\tINTEGER NOT NULL,\r\n\tAnn_Sites\tBLOB NOT NULL,\r\n\tPRIMARY KEY(SiteID)\r\n);";
        #endregion

        /// <summary>
        /// Every column is UNIQUE, so inserting a second version row with the same values fails.
        /// </summary>
        private const string SAVersionCreatStr =
            #region SA Version Insert
            "CREATE TABLE Site_Announcement_Data_Version (\r\n\tSchema_Version\tINTEGER NOT NULL UNIQUE,\r\n\tTime_Stamp\tINTEGER NOT NULL UNIQUE,\r\n\tNumber_of_Sites\tINTEGER NOT NULL UNIQUE\r\n);";
        #endregion

        /// <summary>
        /// The placeholders are bound to the parameters GenerateParameters builds from record field
        /// names, so the record's fields must be named SA_SITEID, SA_ANN_DURATION and SA_ANN_SITES.
        /// </summary>
        private const string SADataInsertStr =
            "INSERT INTO Site_Announcement_Data (SiteID,Ann_Duration,Ann_Sites) VALUES(@SA_SITEID, @SA_ANN_DURATION, @SA_ANN_SITES)";
        /// <summary>
        /// Schema_Version is not a record field; SiteAnnouncementHandler adds it as the constant 1.
        /// </summary>
        private const string SAVersionInsertStr =
            "INSERT INTO Site_Announcement_Data_Version (Schema_Version,Time_Stamp,Number_of_Sites) VALUES(@Schema_Version, @SA_TIME_STAMP, @SA_NUMBER_OF_SITES)";

        /// <summary>
        /// The TC file gets no main data table here; only its version table and the alternate
        /// intermediary table are created.
        /// </summary>
        private const string TCVersionCreateStr =
            @"CREATE TABLE TC_Config_Version (Schema_Version INTEGER  NOT NULL , Time_Stamp INTEGER  NOT NULL)";

        private const string TCAltDataCreateStr =
            @"CREATE TABLE Alt_Intermediary_Data (Server_ID INTEGER NOT NULL ,IP_Address TEXT NOT NULL ,Base_UDP_Port INTEGER NOT NULL)";

        /// <summary>
        /// IP_Address and Base_UDP_Port are bound from the RTCAB_IPADDRESS and RTCAB_PORTNUMBER
        /// fields after GetFieldName renames them.
        /// </summary>
        private const string TCAltDataInstertStr =
            "INSERT INTO Alt_Intermediary_Data(Server_ID,IP_Address,Base_UDP_Port) VALUES (@Server_ID,@IP_Address,@Base_UDP_Port)";

        /// <summary>
        /// TC_SCHEMA_VERSION defaults to 1 when the record does not supply it (see
        /// TCConfigHandler).
        /// </summary>
        private const string TCVersionInsert =
            @"INSERT INTO TC_Config_Version(Schema_Version,Time_Stamp) VALUES (@TC_SCHEMA_VERSION,@TC_TIME_STAMP)";

        /// <summary>
        /// Each site has up to seven neighbour columns, which are nullable, plus a priority.
        /// </summary>
        private const string ADJDataCreateStr =
            @"CREATE TABLE Adj_Site_Data (SiteID INTEGER PRIMARY KEY  NOT NULL  UNIQUE , Adj_Site1 INTEGER, Adj_Site2 INTEGER, Adj_Site3 INTEGER, Adj_Site4 INTEGER, Adj_Site5 INTEGER, Adj_Site6 INTEGER, Adj_Site7 INTEGER, Priority INTEGER)";

        private const string ADJVersionCreateStr =
            @"CREATE TABLE Adj_Site_Data_Version  (Schema_Version INTEGER  NOT NULL , Time_Stamp INTEGER  NOT NULL)";

        private const string ADJDataInsertStr =
            "INSERT INTO Adj_Site_Data(SiteID,Adj_Site1,Adj_Site2,Adj_Site3,Adj_Site4,Adj_Site5,Adj_Site6,Adj_Site7,Priority) VALUES (@SiteID,@Adj_Site1,@Adj_Site2,@Adj_Site3,@Adj_Site4,@Adj_Site5,@Adj_Site6,@Adj_Site7,@Priority)";

        private const string ADJVersionInsertStr =
            "INSERT INTO Adj_Site_Data_Version(Schema_Version,Time_Stamp) VALUES (@Schema_Version,@Time_Stamp)";

        /// <summary>
        /// This table is not created with the other ADJ tables; it is created lazily on the first
        /// site list record that has centralized distribution enabled.
        /// </summary>
        private const string ADJCentralDistributionCreateStr =
            "CREATE TABLE Central_Distribution_Sites(CD_Site_ID INTEGER NOT NULL UNIQUE DEFAULT 0)";

        private const string ADJCentralDistributionInsertStr =
            "INSERT INTO Central_Distribution_Sites(CD_Site_ID) VALUES (@SLIST_SITEID)";

        /// <summary>
        /// This is the only table in the SAC file.
        /// </summary>
        private const string createAuthDataTableStr = "CREATE TABLE Auth_Data (\r\n    Domain_ID INTEGER PRIMARY KEY  NOT NULL  UNIQUE , \r\n    IP TEXT NOT NULL , \r\n    Port INTEGER NOT NULL\r\n)";

        private const string insertAuthDataTableStr =
            @"INSERT INTO Auth_Data(Domain_ID, IP, Port) VALUES (@DMR3SAC_DOMAIN_ID, @DMR3SAC_IPADDRESS, @DMR3SAC_PORTNUMBER)";

        /// <summary>
        /// Name of the extra parameter added to site announcement version rows.
        /// </summary>
        private const string Schema_Version = "Schema_Version";
        private const string CD_Site_ID = "CD_Site_ID";
        #endregion
        /// <summary>
        /// Only computes the folder path; the folder itself is created in WriteCPHeader.
        /// </summary>
        public SQLiteCPWriter(CPWriterContext context)
        {
            Context = context;
            result = new List<FileTag>();
            dbLocation = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "Contoso\\CommonCPS\\BLL\\Temp",
                Guid.NewGuid().ToString());
        }

        public override ItemContext CreateItemContext()
        {
            return new ItemContext();
        }

        #region private method
        /// <summary>
        /// The file is named after the tag's enum name, for example ADJ.db in the writer's folder.
        /// WriteCPTailer reopens the same path to read the finished file.
        /// </summary>
        private string GetDBFileName(FileTag tag)
        {
            return Path.Combine(dbLocation, String.Format(CultureInfo.InvariantCulture, "{0}.db", tag));
        }

        /// <summary>
        /// Opens or creates the database file for a tag and runs whichever of the three CREATE
        /// statements that tag uses. For example, SAC gets only Auth_Data, while TC gets only its
        /// version and alternate intermediary tables. Because the folder name is fresh, each file
        /// is new, so the CREATE TABLE statements do not collide with existing tables.
        /// </summary>
        private SQLiteConnection CreateDbConnection(FileTag tag)
        {
            var createTableString = string.Empty;
            var versionTableCreateTableString = string.Empty;
            var altTableCreateTableString = string.Empty;
            switch (tag)
            {
                case FileTag.ADJ:
                    createTableString = ADJDataCreateStr;
                    versionTableCreateTableString = ADJVersionCreateStr;
                    break;
                case FileTag.TC:
                    versionTableCreateTableString = TCVersionCreateStr;
                    altTableCreateTableString = TCAltDataCreateStr;
                    break;
                case FileTag.SiteAnnouncement:
                    createTableString = SADataCreatStr;
                    versionTableCreateTableString = SAVersionCreatStr;
                    break;
                case FileTag.SAC:
                    createTableString = createAuthDataTableStr;
                    break;
                // An unknown tag yields a null connection without touching the disk.
                default:
                    return null;
            }

            SQLiteConnection conn = null;
            try
            {
                conn = new SQLiteConnection(String.Format(CultureInfo.InvariantCulture, "Data Source={0}", GetDBFileName(tag)));
                conn.Open();
                if (!string.IsNullOrEmpty(createTableString))
                {
                    using (var createTableCmd = new SQLiteCommand(createTableString, conn))
                    {
                        createTableCmd.ExecuteNonQuery();
                    }
                }

                if (!string.IsNullOrEmpty(versionTableCreateTableString))
                {
                    using (var createVersionTableCmd = new SQLiteCommand(versionTableCreateTableString, conn))
                    {
                        createVersionTableCmd.ExecuteNonQuery();
                    }
                }

                // Equivalent to the IsNullOrEmpty checks above, since the string starts as
                // string.Empty and is either left that way or set to a constant.
                if (string.Empty != altTableCreateTableString)
                {
                    using (var createAltTableCmd = new SQLiteCommand(altTableCreateTableString, conn))
                    {
                        createAltTableCmd.ExecuteNonQuery();
                    }
                }

                return conn;
            }
            catch
            {
                // If opening the file or running a CREATE fails, the half-built connection is
                // disposed before the exception propagates, so no open handle is left on the file.
                if (null != conn)
                {
                    conn.Dispose();
                }
                throw;
            }
        }

        /// <summary>
        /// Builds one parameter per record field, in field order. Each is named by GetFieldName and
        /// valued by GetValue, and the name carries no @ prefix.
        /// </summary>
        private List<SQLiteParameter> GenerateParameters(ICPRecord record)
        {
            var results = new List<SQLiteParameter>();
            foreach (var item in record)
            {
                var name = GetFieldName(item.FieldName);
                results.Add(new SQLiteParameter(name, GetValue(item, name)));
            }
            return results;
        }

        /// <summary>
        /// SA_SITEID is the one special case: its value is not the field's own CPValue but the
        /// SLIST_SITEID integer of the record that the field refers to. This assumes the field's
        /// BLField is a reference field with a selected record.
        /// </summary>
        private object GetValue(ICPField field, string name)
        {
            object result;
            if (name == "SA_SITEID")
            {
                result = (field.BLField as IRefField).SelRecord.GetField<IIntegerField>(
                    "SLIST_SITEID").Value;
            }
            else
            {
                result = field.CPValue;
            }
            return result;
        }

        /// <summary>
        /// Renames the two RTCAB fields to the Alt_Intermediary_Data column placeholders. Every
        /// other name passes through unchanged, so the other tables rely on field names matching
        /// their placeholders.
        /// </summary>
        private string GetFieldName(string fieldName)
        {
            switch (fieldName)
            {
                case "RTCAB_IPADDRESS":
                    fieldName = "IP_Address";
                    break;
                case "RTCAB_PORTNUMBER":
                    fieldName = "Base_UDP_Port";
                    break;
                default:
                    break;
            }
            return fieldName;
        }

        #endregion

        #region Implemented CPWriter api
        /// <summary>
        /// Creates the temporary folder and the four databases with their tables. The handlers
        /// called from WriteBlockHeader use these connections, and WriteCPTailer closes them.
        /// </summary>
        public override void WriteCPHeader()
        {
            if (!Directory.Exists(dbLocation))
            {
                Directory.CreateDirectory(dbLocation);
            }
            adjConn = CreateDbConnection(FileTag.ADJ);
            tcConn = CreateDbConnection(FileTag.TC);
            saConn = CreateDbConnection(FileTag.SiteAnnouncement);
            sacConn = CreateDbConnection(FileTag.SAC);
        }

        /// <summary>
        /// Keeps each tag once, in the order of its first data row; WriteCPTailer packs files in
        /// this order.
        /// </summary>
        private void AddToResult(FileTag tag)
        {
            if (!result.Contains(tag))
            {
                result.Add(tag);
            }
        }

        /// <summary>
        /// Only data rows mark the site announcement file for output; a version row alone does not
        /// cause the file to be written.
        /// </summary>
        private void SiteAnnouncementHandler(ICPRecord record)
        {
            var sqlInstance = string.Empty;
            IList<SQLiteParameter> parameters = null;
            switch (record.Parent.Name)
            {
                case "SITE_ANNOUNCEMENT_DATA":
                    sqlInstance = SADataInsertStr;
                    parameters = GenerateParameters(record);
                    AddToResult(FileTag.SiteAnnouncement);
                    break;
                case "SITE_ANNOUNCEMENT_DATA_VERSION":
                    sqlInstance = SAVersionInsertStr;
                    parameters = GenerateParameters(record);
                    // The schema version is fixed at 1 regardless of the record's contents.
                    parameters.Add(new SQLiteParameter(Schema_Version, 1));
                    break;
            }

            // A parent name matching neither case leaves sqlInstance empty, and nothing is
            // executed.
            if (!string.IsNullOrEmpty(sqlInstance))
            {
                using (var cmd = new SQLiteCommand(sqlInstance, saConn))
                {
                    cmd.Parameters.AddRange(parameters.ToArray());
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Version rows are inserted without marking the ADJ file; data rows and centralized site
        /// list entries do mark it.
        /// </summary>
        private void AdjSitesHandler(ICPRecord record)
        {
            var sqlInstance = string.Empty;
            List<SQLiteParameter> parameters = null;
            switch (record.Parent.Name)
            {
                case "Adj_Site_Data_Version":
                    sqlInstance = ADJVersionInsertStr;
                    parameters = GenerateParameters(record);
                    break;
                case "Adj_Site_Data":
                    sqlInstance = ADJDataInsertStr;
                    parameters = GenerateParameters(record);
                    AddToResult(FileTag.ADJ);
                    break;
                case "DMR3_SITE_LIST_TYPE":
                    // The adjConn field is passed in explicitly. The file is marked only when a
                    // central distribution row was actually inserted.
                    if (CentralDistributionSitesHandler(adjConn, record))
                    {
                        AddToResult(FileTag.ADJ);
                    }
                    break;
            }

            if (!string.IsNullOrEmpty(sqlInstance))
            {
                using (var cmd = new SQLiteCommand(sqlInstance, adjConn))
                {
                    cmd.Parameters.AddRange(parameters.ToArray());
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Every DMR3_AUTHDATA_LIST record becomes one Auth_Data row. Domain_ID is the primary key,
        /// so a repeated domain id makes the insert throw.
        /// </summary>
        private void AuthDataHandler(ICPRecord record)
        {
            var blockName = record.Parent.Name;
            if (blockName == "DMR3_AUTHDATA_LIST")
            {
                using (var cmd = new SQLiteCommand(insertAuthDataTableStr, sacConn))
                {
                    cmd.Parameters.AddRange(GenerateParameters(record).ToArray());
                    cmd.ExecuteNonQuery();
                }
                AddToResult(FileTag.SAC);
            }
        }

        /// <summary>
        /// Parameters are built before the switch, so every TC block pays that cost even when it
        /// ends up inserting nothing.
        /// </summary>
        private void TCConfigHandler(ICPRecord record)
        {
            string sqlInstance = string.Empty;
            var parameters = GenerateParameters(record);
            var blockName = record.Parent.Name;
            switch (blockName)
            {
                case "TC_Config":
                    // TC_Config rows are passed, together with the TC connection, to
                    // Tc.Instance.InsertARecord, and the TC file is marked for output.
                    Tc.Instance.InsertARecord(tcConn, parameters);
                    AddToResult(FileTag.TC);
                    return;
                case "TC_Config_Version":
                    sqlInstance = TCVersionInsert;
                    // The name is compared without the @ prefix, because GenerateParameters names
                    // parameters after the bare field names.
                    if (!parameters.Any(a => a.ParameterName.Equals("TC_SCHEMA_VERSION", StringComparison.Ordinal)))
                    {
                        parameters.Add(new SQLiteParameter("TC_SCHEMA_VERSION", 1));
                    }
                    break;
                // Alternate intermediary rows go straight into their table and return early,
                // without marking the TC file.
                case "Alt_Intermediary_Data":
                    using (var cmd = new SQLiteCommand(TCAltDataInstertStr, tcConn))
                    {
                        cmd.Parameters.AddRange(parameters.ToArray<SQLiteParameter>());
                        cmd.ExecuteNonQuery();
                    }
                    return;
                default:
                    break;
            }

            if (!string.IsNullOrEmpty(sqlInstance))
            {
                using (var cmd = new SQLiteCommand(sqlInstance, tcConn))
                {
                    cmd.Parameters.AddRange(parameters.ToArray());
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Ignores blocks outside supportedBlocks, then dispatches by parent block name.
        /// </summary>
        public override void WriteBlockHeader(ItemContext itCtx, ICPRecord record)
        {
            try
            {
                if (!IsBlockSupport(record.Parent.Name))
                {
                    return;
                }

                switch (record.Parent.Name)
                {
                    case "SITE_ANNOUNCEMENT_DATA":
                    case "SITE_ANNOUNCEMENT_DATA_VERSION":
                        SiteAnnouncementHandler(record);
                        break;
                    case "Adj_Site_Data":
                    case "Adj_Site_Data_Version":
                    case "DMR3_SITE_LIST_TYPE":
                        AdjSitesHandler(record);
                        break;
                    case "DMR3_AUTHDATA_LIST":
                        AuthDataHandler(record);
                        break;
                    // The default branch receives the remaining supported names: TC_Config,
                    // TC_Config_Version and Alt_Intermediary_Data.
                    default:
                        TCConfigHandler(record);
                        break;
                }
            }
            catch
            {
                // On any failure, all four connections are disposed and the temporary folder is
                // removed with its files before the exception is rethrown, so WriteCPTailer has
                // nothing left to pack.
                adjConn.Dispose();
                saConn.Dispose();
                tcConn.Dispose();
                sacConn.Dispose();
                Directory.Delete(dbLocation, true);

                throw;
            }
        }

        /// <summary>
        /// Per-writer flag, so the central distribution table is created once, before the first
        /// insert into it.
        /// </summary>
        private bool ADJCenDisTabCreated = false;
        /// <summary>
        /// Returns true only when the record has centralized distribution enabled and a row was
        /// inserted. CD_Site_ID is UNIQUE, so a repeated site id makes the insert throw.
        /// </summary>
        private bool CentralDistributionSitesHandler(SQLiteConnection adjConn, ICPRecord record)
        {
            var parameter = GenerateParametersForCentralDistributionSites(record);

            if (parameter != null)
            {
                #region create central distribution site table
                if (!ADJCenDisTabCreated)
                {
                    using (var createCenDisTableCmd = new SQLiteCommand(ADJCentralDistributionCreateStr, adjConn))
                    {
                        createCenDisTableCmd.ExecuteNonQuery();
                        ADJCenDisTabCreated = true;
                    }
                }
                #endregion

                #region insert central distribution site records into table
                using (var cmd = new SQLiteCommand(ADJCentralDistributionInsertStr, adjConn))
                {
                    cmd.Parameters.Add(parameter);
                    cmd.ExecuteNonQuery();
                }
                #endregion

                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null when the SLIST_CENTRALIZED_DISTRIBUTION field is missing or converts to
        /// false. Otherwise it returns a parameter holding SLIST_SITEID converted to int; for
        /// example, enabled with site 12 gives a parameter value of 12.
        /// </summary>
        private SQLiteParameter GenerateParametersForCentralDistributionSites(ICPRecord record)
        {
            SQLiteParameter result = null;
            var cenDisOption = record["SLIST_CENTRALIZED_DISTRIBUTION"];
            
            if (cenDisOption != null && Convert.ToBoolean(cenDisOption.CPValue, CultureInfo.InvariantCulture))
            {
                int siteId = Convert.ToInt32(record["SLIST_SITEID"].CPValue, CultureInfo.InvariantCulture);
                result = new SQLiteParameter("SLIST_SITEID", siteId);
            }
            return result;
        }

        /// <summary>
        /// The connections are closed first so the database files can be read back in full.
        /// </summary>
        public override void WriteCPTailer()
        {
            saConn.Close();
            tcConn.Close();
            adjConn.Close();
            sacConn.Close();

            foreach (var tag in result)
            {
                using (var fs = new FileStream(GetDBFileName(tag), FileMode.Open, FileAccess.Read))
                {
                    // Each file is framed as a 4-byte tag, a 4-byte length and then the file
                    // bytes, using the machine byte order of BitConverter. For example, a
                    // 3072-byte ADJ.db produces a 3080-byte buffer.
                    var buf = new byte[fs.Length + sizeof(int) + sizeof(int)];
                    Array.Copy(BitConverter.GetBytes((int)tag), 0, buf, 0, sizeof(int));
                    Array.Copy(BitConverter.GetBytes((int)fs.Length), 0, buf, sizeof(int), sizeof(int));
                    fs.Read(buf, sizeof(int) + sizeof(int), (int)fs.Length);
                    // All files go to the first IO provider in the context, one call per file.
                    Context.IOProviders.First().Value.WriteAllBytes(buf);
                }
            }
            // The folder and all four databases are removed, including files that were never
            // written out.
            Directory.Delete(dbLocation, true);
        }

        #endregion

        #region private members
        private string dbLocation;
        /// <summary>
        /// Tags of the files that received at least one data row; only these are written out by
        /// WriteCPTailer.
        /// </summary>
        private List<FileTag> result;
        SQLiteConnection saConn;
        SQLiteConnection tcConn;
        SQLiteConnection adjConn;
        SQLiteConnection sacConn;
        #endregion

        #region ILeaf

        /// <summary>
        /// These are the nine block names WriteBlockHeader accepts; each is routed there to one of
        /// the four handlers.
        /// </summary>
        private readonly string[] supportedBlocks = new string[] {
                "TC_Config",
                "TC_Config_Version",
                "Alt_Intermediary_Data",
                "Adj_Site_Data",
                "Adj_Site_Data_Version",
                "SITE_ANNOUNCEMENT_DATA",
                "SITE_ANNOUNCEMENT_DATA_VERSION",
                "DMR3_SITE_LIST_TYPE",
                "DMR3_AUTHDATA_LIST"
            };
        public bool IsBlockSupport(string blockName)
        {
            return supportedBlocks.Contains(blockName);
        }
        #endregion

    }
}
