/*
 * Builds a list of PCRDMR3Site entities from a single BL record set node, one entity per record
 * and in record order. Each record supplies the site UUID, id, alias, selected and preferred
 * flags, and a preference level mapped from its list key. When the record's channel-plan reference
 * has a selected record, the plan name, UUID and localized band name come from that record.
 * Otherwise all three plan fields are set to empty strings. A node that is not a record set, or
 * has no records, yields an empty list rather than null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using BL.RadioDataHandler;
using BL.RadioDataHandler.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioDataOperation
{
    /// <summary>
    /// This converter converts to PCRDMR3SiteList entity from IRecSet
    /// </summary>
    public class CE_PCRDMR3SiteList: CE_Base_OneWay
    {
        /// <summary>
        /// Passes the creator and the map item to the base constructor unchanged.
        /// </summary>
        public CE_PCRDMR3SiteList(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        /// <summary>
        /// Maps the four LEVEL keys to Level1 through Level4. Any other value, including null,
        /// becomes Level2 instead of raising an error.
        /// </summary>
        private PreferLevel PreferLevelConvertFromBL2EM(IListField blFiled)
        {
            if (blFiled.Value == PREFERSITELISTDLL_PREFERENCELEVEL_Lov.LEVEL1.Key)
            {
                return PreferLevel.Level1;
            }
            else if (blFiled.Value == PREFERSITELISTDLL_PREFERENCELEVEL_Lov.LEVEL2.Key)
            {
                return PreferLevel.Level2;
            }
            else if (blFiled.Value == PREFERSITELISTDLL_PREFERENCELEVEL_Lov.LEVEL3.Key)
            {
                return PreferLevel.Level3;
            }
            else if (blFiled.Value == PREFERSITELISTDLL_PREFERENCELEVEL_Lov.LEVEL4.Key)
            {
                return PreferLevel.Level4;
            }
            else
            {
                return PreferLevel.Level2;
            }
        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            // A null or empty list throws ArgumentNullException. An empty record set inside a
            // valid node does not throw.
            if (blNodes == null || (!blNodes.Any()))
            {
                throw new ArgumentNullException("blNodes");
            }

            BL.RadioDataHandler.SyncDataUtility.AssertOnlyOne(blNodes);
            List<PCRDMR3Site> EMValueList = new List<PCRDMR3Site>();
            // The "as" cast gives null for any node that is not a record set, which leads to the
            // empty-list result below.
            IRecSet curNode = blNodes[0] as IRecSet;

            if (curNode != null && curNode.Any())
            {
                foreach (IRecord record in curNode)
                {
                    // All six fields are fetched by name before the entity is built, so the names
                    // must match the record template.
                    IIntegerField slistSiteId = record.GetFieldNotNull<IIntegerField>("SLIST_SITEID");
                    IStrField slistSiteAlias = record.GetFieldNotNull<IStrField>("SLIST_SITE_ALIAS");
                    IBoolField isSelected = record.GetFieldNotNull<IBoolField>("ISSELECTED");
                    IBoolField isPreferred = record.GetFieldNotNull<IBoolField>("ISPREFERRED");
                    IListField preferenceLevel = record.GetFieldNotNull<IListField>("PREFERENCELEVEL");
                    IRefField dmr3ChanPlanListRef = record.GetFieldNotNull<IRefField>("DMR3_CHAN_PLAN_LIST");

                    PCRDMR3Site pcrDMR3Site = new PCRDMR3Site()
                    {
                        DMR3SiteUUID = record.UUID,
                        DMR3SiteID = slistSiteId.Value,
                        DMR3SiteName = slistSiteAlias.Value,
                        IsSelected = isSelected.Value,
                        IsPreferred = isPreferred.Value,
                        PreferenceLevel = this.PreferLevelConvertFromBL2EM(preferenceLevel)
                    };
              
                    // A null SelRecord means no channel plan is chosen for this site.
                    if (dmr3ChanPlanListRef.SelRecord != null)
                    {
                        // The plan name and UUID are read from the referenced plan record, not
                        // from the site record.
                        IStrField chanPlanName = dmr3ChanPlanListRef.SelRecord.GetFieldNotNull<IStrField>("FLXCHANPLANLISTDLH_LIST_ALIAS");
                        pcrDMR3Site.ChannelPlanName = chanPlanName.Value;
                        pcrDMR3Site.ChannelPlanUUID = dmr3ChanPlanListRef.SelRecord.UUID;

                        IListField bandTypeRef = dmr3ChanPlanListRef.SelRecord.GetFieldNotNull<IListField>("DMR3_CHAN_PLAN_BANDTYPE");
                        // The band key is used as a resource name in the RF resource table;
                        // ResourceManager.GetString returns null when no such resource exists.
                        pcrDMR3Site.BandName = RFResourceRepository.RFResources.ResourceManager.GetString(bandTypeRef.Value);
                    }
                    else
                    {
                        // Each of the three plan fields gets an empty string, never null, when no
                        // plan is selected.
                        pcrDMR3Site.ChannelPlanName = string.Empty;
                        pcrDMR3Site.BandName = string.Empty;
                        pcrDMR3Site.ChannelPlanUUID = string.Empty;
                    }

                    EMValueList.Add(pcrDMR3Site);
                }
            }

            // The list keeps the record set's order and is empty when there were no records.
            return EMValueList;
        }
    }
}
