/*
 * Maps the first list node's conventional system type key to an AstroSystemSubType constant for
 * the entity model, one way only. Each of the four recognised keys maps to a single subtype, and
 * anything else throws instead of producing a value.
 */
using System;
using System.Collections.Generic;
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;
using Pritatro.CommonCPS.Server.EntityModel;

namespace ASTRO.RadioDataOperation
{
    public class CE_RS_SubSystemType : CE_Base_OneWay
    {
        public CE_RS_SubSystemType(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        { }
        /// <summary>
        /// Maps the conventional system type to the sub system type.
        /// </summary>
        /// <param name="blNode"></param>
        /// <returns> BL: string  EM: int</returns>
        public override object ConvertFromBL2EM(List<INode> blNode)
        {
            IListField cnvSysGeneralSystemType = blNode[0] as IListField;
            // Each branch compares the string key with ==, so matching is exact and case
            // sensitive: ASTRO gives ASTRO, DVRS gives DiagnosticVoiceRecorderSystem, MDC gives
            // MDC1200 and QCII gives QuikCall2.
            if (cnvSysGeneralSystemType.Value == ASTRO.RadioFeatures.Consts.CnvSysGeneralSystemType_A13262_Lov.ID_ASTRO.Key)
            {
                return Pritatro.CommonCPS.Server.CommonDBConstants.AstroSystemSubType.ASTRO;
            }
            else if (cnvSysGeneralSystemType.Value == ASTRO.RadioFeatures.Consts.CnvSysGeneralSystemType_A13262_Lov.ID_DVRS.Key)
            {
                return Pritatro.CommonCPS.Server.CommonDBConstants.AstroSystemSubType.DiagnosticVoiceRecorderSystem;
            }
            else if (cnvSysGeneralSystemType.Value == ASTRO.RadioFeatures.Consts.CnvSysGeneralSystemType_A13262_Lov.ID_MDC.Key)
            {
                return Pritatro.CommonCPS.Server.CommonDBConstants.AstroSystemSubType.MDC1200;
            }
            else if (cnvSysGeneralSystemType.Value == ASTRO.RadioFeatures.Consts.CnvSysGeneralSystemType_A13262_Lov.ID_QCII.Key)
            {
                return Pritatro.CommonCPS.Server.CommonDBConstants.AstroSystemSubType.QuikCall2;
            }

            // An unrecognised key, including null, ends in NotSupportedException carrying the key
            // as its message.
            throw new NotSupportedException(cnvSysGeneralSystemType.Value);
        }
    }
}
