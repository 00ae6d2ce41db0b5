/*
 * Converts the owner advanced key type both ways between a list node's string key and an integer
 * in the entity model. Only the advanced system key and advanced WACN key entries are recognised,
 * and any other value in either direction yields null.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;
using BL.RadioDataHandler;

namespace ASTRO.RadioDataOperation
{
    public class CE_RadioWide_OwnerAdvancedKeyType : CE_Base
    {
        public CE_RadioWide_OwnerAdvancedKeyType(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNodes, object entityInstance)
        {
            // A null entity value returns null before the node count is checked or anything is
            // written.
            if (emValue == null)
                return null;

            SyncDataUtility.AssertOnlyOne(blNodes);

            int emIndex = (int)emValue;

            string strValue;
            // The integer is matched against each entry's Value.Value; an integer equal to the
            // system-key entry's value selects that entry's Key string.
            if (emIndex == ASTRO.RadioFeatures.Consts.RadWideGeneralOwnerAdvancedKeyType_A38663_Lov.ID_ADVANCEDSYSTEMKEY.Value.Value)
                strValue = ASTRO.RadioFeatures.Consts.RadWideGeneralOwnerAdvancedKeyType_A38663_Lov.ID_ADVANCEDSYSTEMKEY.Key;
            else if (emIndex == ASTRO.RadioFeatures.Consts.RadWideGeneralOwnerAdvancedKeyType_A38663_Lov.ID_ADVANCEDWACNKEY.Value.Value)
                strValue = ASTRO.RadioFeatures.Consts.RadWideGeneralOwnerAdvancedKeyType_A38663_Lov.ID_ADVANCEDWACNKEY.Key;
            else
                return null;//To avoid distortion.

            // The null check guards only the node write; the dictionary below is built whether or
            // not nodes were supplied.
            if (blNodes != null)
            {
               (blNodes[0] as IListField).Value = strValue;
            }
            // The result is keyed by the first child item name, not by the node's own name.
            return new Dictionary<string, object>
                {
                    {ThisMapOfSyncItem.ChildItemNames[0], strValue},
                };
        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);

            string strValue = (blNodes[0] as IListField).Value as string;

            if (strValue == ASTRO.RadioFeatures.Consts.RadWideGeneralOwnerAdvancedKeyType_A38663_Lov.ID_ADVANCEDSYSTEMKEY.Key)
                return ASTRO.RadioFeatures.Consts.RadWideGeneralOwnerAdvancedKeyType_A38663_Lov.ID_ADVANCEDSYSTEMKEY.Value.Value;
            if (strValue == ASTRO.RadioFeatures.Consts.RadWideGeneralOwnerAdvancedKeyType_A38663_Lov.ID_ADVANCEDWACNKEY.Key)
                return ASTRO.RadioFeatures.Consts.RadWideGeneralOwnerAdvancedKeyType_A38663_Lov.ID_ADVANCEDWACNKEY.Value.Value;
            return null;//To avoid distortion.
        }
    }
}
