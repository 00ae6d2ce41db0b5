/*
 * Sums actual and maximum record counts and field counts over every visited set, and reports both
 * ratios as whole percentages. A set's field count is its DefRecord's field count multiplied by
 * its number of records.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace BL.Compile.Service.BLVisitors
{
    class DocFillRateCalcVisitor : BL.Core.Interface.Visitor
    {
        public override void VisitRecSetHeader(BL.Core.Interface.IRecSet set)
        {
            var defRecord = (set as BL.Core.Interface.IRecSetInternal).DefRecord;

            int recordCount = set.Count();
            int fieldCount = defRecord.FieldsCollection.Count();

            actualRecordCount += recordCount;
            maxRecordCount += set.MaxNum;

            actualFieldCount += (fieldCount * recordCount);
            maxFieldCount += (fieldCount * set.MaxNum);

            if (set.MaxNum >= 100)
            {
                Trace.WriteLine(set.FullName + ".MaxNum=" + set.MaxNum.ToString());
            }
        }

        public int FieldRate
        {
            // Truncated: 30 actual of 120 possible fields gives 25. Read it after the traversal,
            // since the counters keep growing across sets.
            get { return (int)((((double)actualFieldCount) / maxFieldCount) * 100); }
        }

        public int RecordRate
        {
            get { return (int)((((double)actualRecordCount) / maxRecordCount) * 100); }
        }

        public int actualFieldCount;
        public int actualRecordCount;
        public int maxFieldCount;
        public int maxRecordCount;
    }
}
