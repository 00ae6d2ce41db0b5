/*
 * Converts a single list field from the business-layer side into an integer for the entity model,
 * in one direction only, by comparing the stored list key against the known keys of the mode list.
 */
using System.Collections.Generic;
using BL.Core.Interface;
using BL.RadioDataHandler;
using BL.RadioDataHandler.Interface;
using Pritatro.Common.CommonLib;

namespace ASTRO.RadioDataOperation
{
    public class CE_ARSARSMode : CE_Base_OneWay
    {
        public CE_ARSARSMode(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            :
            base(ce_Creater, thisMapOfSyncItem)
        {
        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            // The cast assumes the one node is a list field holding a string key; the comparisons
            // below are exact string matches.
            string listValue = (string)(blNodes[0] as BL.Core.Interface.IListField).Value;
            
            if (listValue == ASTRO.RadioFeatures.Consts.DataProfFeaturesARSMode_A7465_Lov.ID_DISABLED.Key)
            {
                return 0;
            }

            if (listValue == ASTRO.RadioFeatures.Consts.DataProfFeaturesARSMode_A7465_Lov.ID_SERVER.Key)
            {
                return 1;
            }

            if (listValue == ASTRO.RadioFeatures.Consts.DataProfFeaturesARSMode_A7465_Lov.ID_NONSERVER.Key)
            {
                return 3;
            }

            if (listValue == ASTRO.RadioFeatures.Consts.DataProfFeaturesARSMode_A7465_Lov.ID_ENHANCEDSERVER.Key)
            {
                return 5;
            }
            // A key that matches none of the four known keys yields null rather than a number.
            return null;
        }
    }
}
