/*
 * Passes the first boolean node's value to the entity model only when the sibling system type is
 * MDC.
 */
using System.Collections.Generic;
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;
using Pritatro.CommonCPS.Server.EntityModel;

namespace ASTRO.RadioDataOperation
{
    public class CE_RS_MDCOnlyField : CE_Base_OneWay
    {
        public CE_RS_MDCOnlyField(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        { }

        public override object ConvertFromBL2EM(List<INode> blNode)
        {
           IBoolField boolField = blNode[0] as IBoolField;
            // The system type is read from a sibling of the flag node, found by its field name.
            IListField cnvSysGeneralSystemType = boolField.GetSibling("CnvSysGeneralSystemType_A13262") as IListField;
            // For every other system type null is returned, whatever the flag holds.
            if (cnvSysGeneralSystemType.Value == ASTRO.RadioFeatures.Consts.CnvSysGeneralSystemType_A13262_Lov.ID_MDC.Key)//MDC1200
            {
                return boolField.Value;
            }
            return null;
        }
    }
}
