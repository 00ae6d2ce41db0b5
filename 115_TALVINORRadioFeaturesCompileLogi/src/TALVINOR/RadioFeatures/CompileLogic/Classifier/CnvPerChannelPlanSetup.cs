using System.Collections.Generic;
using BL.Compile.Interface;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.Classifier
{
    /// <summary>
    /// Links business-layer records to a CP record: conventional personality and channel plan.
    /// </summary>
    public interface IBlRecordSetupFromCpRecord
    {
        void BLRelationshipSetupForCPRecord_CnvPer(ICPRecord cpRecord, List<IRecord> blRecords);

        void BLRelationshipSetupForCPRecord_ChannelPlan(ICPRecord cpRecord, List<IRecord> blRecords);
    }
}
