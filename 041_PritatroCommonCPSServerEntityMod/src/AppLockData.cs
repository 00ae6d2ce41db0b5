/*
 * Holds one application lock row, with its own id, job, locked entity and lock type, and offers a
 * static call that empties the dbo.AppLockData table.
 */
using System;
using System.Data.SqlClient;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    public class AppLockData
    {
        public Guid Uuid
        {
            get;
            set;
        }
        public Guid JobID
        {
            get;
            set;
        }
        public Guid EntityID
        {
            get;
            set;
        }
        public AppLockType LockType // the lock type
        {
            get;
            set;
        }

        /// <summary>
        /// Clears every row in one statement, so all locks of all jobs go at once. sqlConnect must
        /// already be open, and the returned number is whatever ExecuteNonQuery reports.
        /// </summary>
        public static int CleanData(SqlConnection sqlConnect, AppLockData target)
        {
            int iNum = 0;
            using (SqlCommand cmd = new SqlCommand("TRUNCATE TABLE dbo.AppLockData", sqlConnect))
            {
                iNum = cmd.ExecuteNonQuery();
            }
            return iNum;
        }    
    }
}
