/*
 * Result bag returned by IBLLoader.FillMissedConfigurationRecords. Both properties stay null until
 * set.
 */
using System.Collections.Generic;
using BL.Core.Interface;

namespace BL.Constructor.Interface.Object
{
    public class UpdatedData
    {
        public IBLDocument UpdatedDoc { get; set; }
        public List<string> MissedRecordUuids { get; set; }
    }
}
