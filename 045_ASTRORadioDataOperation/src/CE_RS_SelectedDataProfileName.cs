/*
 * Reads the single reference node's value as a data profile name and passes it one way to the
 * entity model, after the one-node assertion.
 */
using System.Collections.Generic;
using BL.Core.Interface;
using BL.RadioDataHandler;
using BL.RadioDataHandler.Interface;
using Pritatro.CommonCPS.Server.EntityModel;

namespace ASTRO.RadioDataOperation
{
    public class CE_RS_SelectedDataProfileName : CE_Base_OneWay
    {
        public CE_RS_SelectedDataProfileName(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        { }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            string strDataProfileName = (blNodes[0] as IRefField).Value;

            // The data-disabled key is sent as null, and every other name passes through
            // unchanged.
            if (strDataProfileName == ASTRO.RadioFeatures.Consts.TrkSysGeneralDataProfileSelection_A19449_Lov.ID_DATADISABLED.Key)
            {
                strDataProfileName = null;
            }

            return strDataProfileName;
        }
    }
}
