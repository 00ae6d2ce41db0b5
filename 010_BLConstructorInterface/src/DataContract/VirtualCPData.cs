using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Constructor.Interface.DataContract
{
    public class VirtualCPRecsetTieringData
    {
        /// <summary>
        /// Reading back -1 means no default record number has been assigned.
        /// </summary>
        public const int DefaultRecordNumInitialValue = -1;
        //To store default record number of recordset
        public int DefaultRecordNum { get; set; } = DefaultRecordNumInitialValue;
    }

    /// <summary>
    /// For example, DefaultValuesPerRecords[2][5] holds the default for record 2 on chip 5. A
    /// record may have no entry.
    /// </summary>
    public class VirtualCPFieldTieringData
    {
        //To store default value of field for configuration
        public string DefaultValue { get; set; }
        //To store default value for field per-record
        //1st key is recset's record num, 2nd key is chip id
        public Dictionary<int, Dictionary<int, string>> DefaultValuesPerRecords { get; set; } =
            new Dictionary<int, Dictionary<int, string>>();
    }
}
