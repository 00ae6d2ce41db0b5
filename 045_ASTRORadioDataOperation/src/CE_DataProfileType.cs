/*
 * One-way conversion of a data profile type list field into an entity integer, made by testing the
 * stored key against five known keys in turn.
 */
using System.Collections.Generic;
using BL.Core.Interface;
using BL.RadioDataHandler;
using BL.RadioDataHandler.Interface;
using Pritatro.Common.CommonLib;

namespace ASTRO.RadioDataOperation
{
    public class CE_DataProfileType : CE_Base_OneWay
    {
        public CE_DataProfileType(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            :
            base(ce_Creater, thisMapOfSyncItem)
        {
        }
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            // The node is expected to be a list field holding a string key; matching is exact, so
            // a key that differs only in letter case falls through to null.
            string type = (string)(blNodes[0] as BL.Core.Interface.IListField).Value;
            // The numbers do not follow the order of the checks: conventional gives 1, trunking
            // gives 0, and the three broadband variants give 2, 3 and 4.
            if (type == ASTRO.RadioFeatures.Consts.DataProfGeneralDataProfileType_A21320_Lov.ID_CONVENTIONAL.Key)
            {
                return 1;
            }

            if (type == ASTRO.RadioFeatures.Consts.DataProfGeneralDataProfileType_A21320_Lov.ID_TRUNKING.Key)
            {
                return 0;
            }

            if (type == ASTRO.RadioFeatures.Consts.DataProfGeneralDataProfileType_A21320_Lov.ID_BROADBANDONLY.Key)
            {
                return 2;
            }

            if (type == ASTRO.RadioFeatures.Consts.DataProfGeneralDataProfileType_A21320_Lov.ID_CONVENTIONALBROADBAND.Key)
            {
                return 3;
            }

            if (type == ASTRO.RadioFeatures.Consts.DataProfGeneralDataProfileType_A21320_Lov.ID_TRUNKINGBROADBAND.Key)
            {
                return 4;
            }

            // A key that matches none of the five known keys gives null.
            return null;
        }
    }
}
