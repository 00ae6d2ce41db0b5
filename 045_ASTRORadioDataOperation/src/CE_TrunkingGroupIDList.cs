/*
 * Gathers the data group ID of each record in the single recset node into an
 * AstroDataProfTrunkingGroupgIDs and returns its XML, one way only.
 */
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Core.Interface;
using System;
using BL.RadioDataHandler.Interface;
using BL.RadioDataHandler;

namespace ASTRO.RadioDataOperation
{
    public class CE_TrunkingGroupIDList : CE_Base_OneWay
    {
        public CE_TrunkingGroupIDList(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        { }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);

            IRecSet recset = blNodes[0] as IRecSet;

            AstroDataProfTrunkingGroupgIDs result = new AstroDataProfTrunkingGroupgIDs();

            // A null or empty recset skips the loop, so an empty list is still serialized and
            // returned.
            if (recset != null && recset.Count() > 0)
            {
                foreach (IRecord record in recset)
                {
                    // Each record's ID field is fetched by its full field name, and one
                    // Astro25DataGroupID is added per record in recset order.
                    IIntegerField fieldIDField = record.GetField("DataProfilesTrunkingGroupID_ASTRO25DataGroupID_A36204") as IIntegerField;
                    Astro25DataGroupID newItem = new Astro25DataGroupID();
                    newItem.DataGroupID = fieldIDField.Value;
                    result.Recset.Add(newItem);
                }
            }

            return result.ToXML();
        }
    }
}
