/*
 * Syncs one radio ID both ways, choosing between two BL integer nodes by the sibling conventional
 * system type: ASTRO and DVRS use the first node, MDC and QCII the second. Both directions go
 * through SelectTargetIDField, so a change to that mapping affects reads and writes alike.
 */
using ASTRO.RadioFeatures.Consts;
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections.Generic;

namespace ASTRO.RadioDataOperation
{
    public class CE_RS_RadioID : CE_Base
    {
        public CE_RS_RadioID(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        { }

        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNodes, object entityInstance)
        {
            // A null entity value returns null before any node is touched.
            if (emValue == null)
                return null;

            // emValue must be a boxed int; unboxing any other type throws InvalidCastException.
            int emIndex = (int)emValue;
            if (blNodes != null)
            {
                IIntegerField targetField = SelectTargetIDField(blNodes);

                IListField selectedSystemType = targetField.GetSibling("CnvSysGeneralSystemType_A13262") as IListField;
                // For QCII the node keeps its old value, yet the returned dictionary still reports
                // emIndex under the node's name.
                if (selectedSystemType.Value != ASTRO.RadioFeatures.Consts.CnvSysGeneralSystemType_A13262_Lov.ID_QCII.Key)//The field is not written for QCII.
                    targetField.Value = emIndex;

                return new Dictionary<string, object>
                {
                    {targetField.Name, emIndex},
                };
            }

            return null;
        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            IIntegerField targetField = SelectTargetIDField(blNodes);

            return targetField.Value;
        }

        private static IIntegerField SelectTargetIDField(List<INode> blNodes)
        {
            IIntegerField radioID1 = blNodes[0] as IIntegerField;
            IIntegerField radioID2 = blNodes[1] as IIntegerField;

            IIntegerField targetField = null;
            IListField selectedSystemType = radioID1.GetSibling("CnvSysGeneralSystemType_A13262") as IListField;
            // Only four keys are recognised; any other system type leaves the result null.
            if (selectedSystemType.Value == ASTRO.RadioFeatures.Consts.CnvSysGeneralSystemType_A13262_Lov.ID_ASTRO.Key || selectedSystemType.Value == ASTRO.RadioFeatures.Consts.CnvSysGeneralSystemType_A13262_Lov.ID_DVRS.Key)
                targetField = radioID1;
            else if (selectedSystemType.Value == ASTRO.RadioFeatures.Consts.CnvSysGeneralSystemType_A13262_Lov.ID_MDC.Key || selectedSystemType.Value == ASTRO.RadioFeatures.Consts.CnvSysGeneralSystemType_A13262_Lov.ID_QCII.Key)
                targetField = radioID2;

            return targetField;
        }
    }
}
