/*
 * Declares three void operations, named for trunked systems, conventional personalities and
 * channel plans; each takes one CP record and a list of BL records, and implementations decide the
 * work.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using BL.Utility;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.CompileLogic.Classifier
{
    public interface IBLRecordSetupFromCPRecord
    {
        void BLRelationshipSetupForCPRecord_TrkSys(ICPRecord cpRecord, List<IRecord> blRecords);
        void BLRelationshipSetupForCPRecord_CnvPer(ICPRecord cpRecord, List<IRecord> blRecords);
        void BLRelationshipSetupForCPRecord_ChannelPlan(ICPRecord cpRecord, List<IRecord> blRecords);
    }
}
