/*
 * Converts a BL record set into a list of PCRSiteSelection entities, one per record. Each entity
 * takes its DMR3 system UUID from the record's SS_SYSTEM reference. Its items come from the
 * record's nested DMR3SiteSelectionSites set, each carrying a site UUID from DSS_SITE and a
 * DSS_ISSELECTED flag. Missing or empty sets at either level produce empty lists, never null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using BL.RadioDataHandler;
using BL.RadioDataHandler.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.RadioDataOperation
{
    /// <summary>
    /// This converter converts to PCRSiteSelection entity list from IRecSet
    /// </summary>
    public class CE_PCRSiteSelectionList : CE_Base_OneWay
    {
        /// <summary>
        /// Passes the creator and the map item to the base constructor unchanged.
        /// </summary>
        public CE_PCRSiteSelectionList(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            // A null or empty node list throws ArgumentNullException.
            if (blNodes == null || (!blNodes.Any()))
            {
                throw new ArgumentNullException("blNodes");
            }

            BL.RadioDataHandler.SyncDataUtility.AssertOnlyOne(blNodes);
            List<PCRSiteSelection> pcrSiteSelectionList = new List<PCRSiteSelection>();
            // A node that is not a record set casts to null, so the method returns an empty list.
            IRecSet curNode = blNodes[0] as IRecSet;

            if (curNode != null && curNode.Any())
            {
                foreach (IRecord record in curNode)
                {
                    IRefField dnptSystemRef = record.GetFieldNotNull<IRefField>("SS_SYSTEM");

                    PCRSiteSelection pcrSiteSelection = new PCRSiteSelection()
                    {    
                        DMR3SystemUUID = dnptSystemRef.Value   
                    };

                    List<PCRSiteSelectionItem> pcrSiteSelectionItemList = new List<PCRSiteSelectionItem>();
                    // The nested site set is looked up on the current record itself by name.
                    IRecSet dmr3SiteSeletionSiteRecSet = record.GetRecSetFromSelf("DMR3SiteSelectionSites");

                    // A null or empty nested set skips item creation, leaving the list empty.
                    if (dmr3SiteSeletionSiteRecSet != null && dmr3SiteSeletionSiteRecSet.Any())
                    {
                        foreach (IRecord item in dmr3SiteSeletionSiteRecSet)
                        {
                            IRefField dssSiteRef = item.GetFieldNotNull<IRefField>("DSS_SITE");
                            IBoolField dssIsSelected = item.GetFieldNotNull<IBoolField>("DSS_ISSELECTED");

                            PCRSiteSelectionItem pcrSiteSelectionItem = new PCRSiteSelectionItem()
                            {
                                DMR3SiteUUID = dssSiteRef.Value,
                                IsSelected = dssIsSelected.Value
                            };
                            pcrSiteSelectionItemList.Add(pcrSiteSelectionItem);
                        }
                    }

                    // The item list is assigned even when empty, so PCRSiteSelectionItems is never
                    // null here.
                    pcrSiteSelection.PCRSiteSelectionItems = pcrSiteSelectionItemList;
                    pcrSiteSelectionList.Add(pcrSiteSelection);
                }
            }
            // The order of entities and items follows the order of the records in both record
            // sets.
            return pcrSiteSelectionList;
        }
    }
}
