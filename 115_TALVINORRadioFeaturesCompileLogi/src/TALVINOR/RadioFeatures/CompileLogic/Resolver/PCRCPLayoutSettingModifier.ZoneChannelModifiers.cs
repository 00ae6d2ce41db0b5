using System;
using System.Collections.Generic;
using System.Linq;

using BL.Compile.Interface;
using Pritatro.CommonCPS.Server;
using TALVINOR.RadioFeatures.Utility;
using BL.Core.Interface;
using System.Globalization;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.Resolver
{
    [CPLayoutSettingModifier(CommonDBConstants.ProductFamily.PARADISE, "")]
    public static class PCRCPLayoutSettingModifier
    {

        private const int POOL_LEQMAX = 160;
        private const int POOL_PLAIN_LEQMAX = 64;
        private const int NOT_AVAILABLE = -1;

        [CPLayoutSettingModifier("ZN_PER_ASGN_LIST_TYPE", CommonDBConstants.ProductFamily.BRUNO, "07.07.00-12.00.00")]
        /// <summary>
        /// The list type layout setting modifier 
        /// For the ZN_PER_ASGN_LIST_TYPE of Zone Assignments page becomes to be inelastic list capacity of 16
        /// </summary>
        /// <param name="record">The ICPRecord record</param>
        /// <param name="blDoc">The IBLDoc document</param>
        /// <returns>list of CPLayoutModifierDescriptor for the record</returns>
        public static List<CPLayoutModifierDescriptor> ZnChannel_CPLayoutModifier_Paradise(ICPRecord record, IBLDocument blDoc)
        {
            return ZnChannel_CPLayoutModifier(record, blDoc, false);
        }

        [CPLayoutSettingModifier("ZN_PER_ASGN_LIST_TYPE", CommonDBConstants.ProductFamily.BRUNO, "12.00.00")]
        /// <summary>
        /// The list type layout setting modifier 
        /// For the ZN_PER_ASGN_LIST_TYPE of Zone Assignments page becomes to be inelastic list capacity of 16
        /// </summary>
        /// <param name="record">The ICPRecord record</param>
        /// <param name="blDoc">The IBLDoc document</param>
        /// <returns>list of CPLayoutModifierDescriptor for the record</returns>
        public static List<CPLayoutModifierDescriptor> ZnChannel_CPLayoutModifier_Paradise_R280(ICPRecord record, IBLDocument blDoc)
        {
            return ZnChannel_CPLayoutModifier(record, blDoc, true);
        }

        [CPLayoutSettingModifier("ZN_PER_ASGN_LIST_TYPE", CommonDBConstants.ProductFamily.BLUEGRASS, "")]
        /// <summary>
        /// The list type layout setting modifier 
        /// </summary>
        public static List<CPLayoutModifierDescriptor> ZnChannel_CPLayoutModifier_ParadiseLight(ICPRecord record, IBLDocument blDoc)
        {
            return ZnChannel_CPLayoutModifier(record, blDoc, false);
        }

        /// <summary>
        /// The list type layout setting modifier 
        /// For the ZN_PER_ASGN_LIST_TYPE of Zone Assignments page becomes to be inelastic list capacity of 16
        /// </summary>
        /// <param name="record">The ICPRecord record</param>
        /// <param name="blDoc">The IBLDoc document</param>
        /// <returns>list of CPLayoutModifierDescriptor for the record</returns>
        private static List<CPLayoutModifierDescriptor> ZnChannel_CPLayoutModifier(ICPRecord record, IBLDocument blDoc, bool all160ChannelPool)
        {

            List<CPLayoutModifierDescriptor> cpLayoutModifierDescriptors = new List<CPLayoutModifierDescriptor>();
            // The descriptor starts at 16, and each branch below only overwrites its Value. When
            // no branch matches, 16 stays as the list capacity.
            CPLayoutModifierDescriptor close = new CPLayoutModifierDescriptor { PropertyName = "ListCapacity", Value = 16 };
            cpLayoutModifierDescriptors.Add(close);

            IRecord vmRec = blDoc.Root.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            IListField region = vmRec.GetField<IListField>("RS_RGNID");
            bool isTahitiP = vmRec.IsTahitiP();
            bool isTimorP = vmRec.IsTimorP();
            bool isTimorCP = vmRec.IsTimorPCrete();
            bool isAndorraP = vmRec.IsAndorraP();

            bool isBelizeP = vmRec.IsBelizeP();
            bool isBelizeFK = vmRec.IsBelizeFK();
            bool isMalta = vmRec.IsMalta();
            bool isBelizeLK = vmRec.IsBelizeLK();
            bool isBali = vmRec.IsBali();
            bool isAndorra = vmRec.IsAndorra();
            bool isBaliP = vmRec.IsBaliP();
            bool isTahiti = vmRec.IsTahiti();
            bool isTahitiLK = vmRec.IsTahitiPlus();
            bool isTonga = vmRec.IsTonga();
            bool isTongaP = vmRec.IsTongaP();
            bool isTongaLK = vmRec.IsTongaPlus();

            bool is80ChannelPool = vmRec.IsBermuda() || vmRec.IsBermudaLK();
            bool is160ChannelPool = vmRec.IsBermudaRefresh() || vmRec.IsBermudaLKRefresh();
            bool isCB = vmRec.IsSubModelCBZone();
            bool isCBContent = false;
            int leqmax;
            if (isCB)
            {
                // Only zones under a CB zone sub model read ZP_ZONETYPE. When the field is
                // missing, isCBContent stays false and the special case below is skipped.
                ICPField zoneType = record.FirstOrDefault(item => { return item.FieldName.Equals("ZP_ZONETYPE"); });
                if (zoneType != null)
                {
                    isCBContent = Convert.ToInt32(zoneType.CPValue, CultureInfo.InvariantCulture) == ZP_ZONETYPE_Lov.CBZONE.Value.Value;
                }
            }

            //Let's see if it applies a check for the channel pools for this moment.
            leqmax = CalculateLEQMAXForChannelPool(record, blDoc, all160ChannelPool);
            // The channel pool capacity takes priority over every model and region rule that
            // follows.
            if (leqmax != NOT_AVAILABLE)
            {
                close.Value = leqmax;
                return cpLayoutModifierDescriptors;
            }

            // This needs all three conditions: a CB zone sub model, a zone whose type is CBZONE,
            // and the EMEA region.
            if (isCB && isCBContent && RS_RGNID_Lov.EMEA.Key.Equals(region.Value))
            {
                // Bali RM special case: region = KEA and the zone is CBZONE, special case apply.
                close.Value = 80;
                return cpLayoutModifierDescriptors;
            }

            //*************** Default value of LEQMAX is 16  ***************
            // DaytonaP, OrlandoP, MiamiP, TampaP  LMR radios in all Regions
            if (isBelizeP || isTimorP || isTahitiP || isAndorraP)
            {
                close.Value = 16;
                return cpLayoutModifierDescriptors;
            }

            // TimorcP, LMR radios in all Regions
            if (isTimorCP)
            {
                close.Value = 32;
                return cpLayoutModifierDescriptors;
            }

            //************ Default value of LEQMAX is 160  ***************
            // DaytonaFkP, OrlandoFkP, MiamiFkP, TampaFkP  UHF/VHF_0_5W radios in all Regions
            if (isBelizeFK || isMalta || isBelizeLK || isBali)
            {
                close.Value = 160;
                return cpLayoutModifierDescriptors;
            }

            // Andorra is tested before the else chain, so none of the later models are checked for
            // it. A region other than AS, EMEA, LA or NA falls through and keeps 16.
            if (isAndorra)
            {
                //Andorra RM
                if (region.Value == RS_RGNID_Lov.AS.Key)
                {
                    close.Value = 160;
                    return cpLayoutModifierDescriptors;
                }
                else if (region.Value == RS_RGNID_Lov.EMEA.Key || region.Value == RS_RGNID_Lov.LA.Key)
                {
                    close.Value = 128;
                    return cpLayoutModifierDescriptors;
                }
                else if (region.Value == RS_RGNID_Lov.NA.Key)
                {
                    close.Value = 16;
                    return cpLayoutModifierDescriptors;
                }

            }
            else
            {
                // Tonga LK in all Regions
                if (isTongaLK)
                {
                   // Any region other than AS gets 128, including an unset or unknown one.
                   if (region.Value == RS_RGNID_Lov.AS.Key)
                    {
                        close.Value = 160;
                        return cpLayoutModifierDescriptors;
                    }
                    else
                    {
                        close.Value = 128;
                        return cpLayoutModifierDescriptors;
                    }
         
                }
                // BaliP in all Regions
                else if (isBaliP)
                {
                    // A region outside the ones listed leaves the default of 16, and the same
                    // holds for the Tahiti, Tahiti LK and Tonga branches below.
                    if (region.Value == RS_RGNID_Lov.NA.Key)
                    {
                        close.Value = 32;
                        return cpLayoutModifierDescriptors;
                    }
                    else if (region.Value == RS_RGNID_Lov.EMEA.Key || region.Value == RS_RGNID_Lov.LA.Key || region.Value == RS_RGNID_Lov.AS.Key)
                    {
                        close.Value = 99;
                        return cpLayoutModifierDescriptors;
                    }

                }
                // Tahiti in all Regions
                else if (isTahiti)
                {
                    if (region.Value == RS_RGNID_Lov.NA.Key)
                    {
                        close.Value = 99;
                        return cpLayoutModifierDescriptors;
                    }
                    else if (region.Value == RS_RGNID_Lov.LA.Key)
                    {
                        close.Value = 64;
                        return cpLayoutModifierDescriptors;
                    }
                    else if (region.Value == RS_RGNID_Lov.EMEA.Key || region.Value == RS_RGNID_Lov.AS.Key)
                    {
                        close.Value = 160;
                        return cpLayoutModifierDescriptors;
                    }

                }
                // Tahiti LK in all Regions
                else if (isTahitiLK)
                {
                    if (region.Value == RS_RGNID_Lov.EMEA.Key || region.Value == RS_RGNID_Lov.AS.Key)
                    {
                        close.Value = 160;
                        return cpLayoutModifierDescriptors;
                    }
                    else if (region.Value == RS_RGNID_Lov.NA.Key || region.Value == RS_RGNID_Lov.LA.Key)
                    {
                        close.Value = 128;
                        return cpLayoutModifierDescriptors;
                    }

                }
                //for TongaP in all Regions
                else if (isTongaP)
                {
                    // TongaP is tested before Tonga, so a model where both flags are set gets 2
                    // here.
                    close.Value = 2;
                    return cpLayoutModifierDescriptors;
                }
                //Tonga Radio Model
                else if (isTonga)
                {
                    if (region.Value == RS_RGNID_Lov.NA.Key || region.Value == RS_RGNID_Lov.EMEA.Key || region.Value == RS_RGNID_Lov.LA.Key)
                    {
                        close.Value = 99;
                        return cpLayoutModifierDescriptors;
                    }
                    else if (region.Value == RS_RGNID_Lov.AS.Key)
                    {
                        close.Value = 160;
                        return cpLayoutModifierDescriptors;
                    }

                }
                // is80ChannelPool
                else if (is80ChannelPool)
                {
                    close.Value = 160;
                    return cpLayoutModifierDescriptors;
                }
                // is160ChannelPool e.g, MinskRefresh UHF
                else if (is160ChannelPool)
                {
                    close.Value = 160;
                    return cpLayoutModifierDescriptors;
                }

            }

            // Reached when no model flag matched, or when the region had no rule; the capacity
            // remains 16.
            return cpLayoutModifierDescriptors;
        }

        [CPLayoutSettingModifier("ZN_PER_ASGN_LIST_TYPE", CommonDBConstants.ProductFamily.CYPHER, "")]
        /// <summary>
        /// The list type layout setting modifier 
        /// For the ZN_PER_ASGN_LIST_TYPE of Zone Assignments page becomes to be inelastic list capacity of 16
        /// </summary>
        /// <param name="record">The ICPRecord record</param>
        /// <param name="blDoc">The IBLDoc document</param>
        /// <returns>list of CPLayoutModifierDescriptor for the record</returns>
        public static List<CPLayoutModifierDescriptor> ZnChannel_CPLayoutModifier_Matrix(ICPRecord record, IBLDocument blDoc)
        {

            List<CPLayoutModifierDescriptor> cpLayoutModifierDescriptors = new List<CPLayoutModifierDescriptor>();
            CPLayoutModifierDescriptor close = new CPLayoutModifierDescriptor { PropertyName = "ListCapacity", Value = 16 };
            cpLayoutModifierDescriptors.Add(close);

            // The first VirtualRadioModel record is taken without a check, so a document without
            // one throws here.
            IRecord vmRec = blDoc.Root.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            bool isCypher = vmRec.IsCypher();

            bool isNeo = vmRec.IsNeo();
            bool isNeoP = vmRec.IsNeoP();


            bool isMorpheus = vmRec.IsMorpheus();
            bool isMorpheusP = vmRec.IsMorpheusP();

            //Let's see if it applies a check for the channel pools for this moment.
            int leqmax = CalculateLEQMAXForChannelPool(record, blDoc, false);
            // As in the other families, the channel pool capacity wins over the model rules.
            if (leqmax != NOT_AVAILABLE)
            {
                close.Value = leqmax;
                return cpLayoutModifierDescriptors;
            }


            //*************** Default value of LEQMAX is 16  ********************
            // Cypher Base on all regions, except EMEA 
            if (isCypher || isNeo || isNeoP)
            {
                close.Value = 16;
                return cpLayoutModifierDescriptors;
            }

            //*************** Default value of LEQMAX is 160 ********************
            // Various MorpheusPMR radio
            else if (isMorpheus)
            {
                close.Value = 160;
                return cpLayoutModifierDescriptors;
            }
            // Various MorpheusP radio
            else if (isMorpheusP)
            {
                close.Value = 32;
                return cpLayoutModifierDescriptors;
            }

            return cpLayoutModifierDescriptors;
        }

        /// <summary>
        /// Calculates the zone assignment list capacity when the zone is a channel pool of a subscriber
        /// </summary>
        /// <param name="cpRecord">The ICPRecord record</param>
        /// <param name="doc">The IBLDoc document</param>
        /// <param name="all160ChannelPool">whether every channel pool gets the capacity of 160</param>
        /// <returns>the list capacity, or NOT_AVAILABLE when the zone is no channel pool of a subscriber</returns>
        public static int CalculateLEQMAXForChannelPool(ICPRecord cpRecord, IBLDocument doc, bool all160ChannelPool)
        {
            IRecSet zones = doc.Root.GetRecSetOfTopLevel("Zone");
            IRecord model = doc.Root.GetRecSetOfTopLevel("VirtualRadioModel")[0];

            bool isChPool = false;
            // The zone at cpRecord.Index is used when that index is inside the Zone set; otherwise
            // the assignment record itself is tested.
            if (zones != null && zones.Count() > cpRecord.Index)
                isChPool = FieldValueRelatedUtil.IsZoneAChannelPool(doc.Root.GetRecSetOfTopLevel("Zone")[cpRecord.Index]);
            else
                isChPool = FieldValueRelatedUtil.IsZoneAChannelPool(cpRecord);

            // Check the assignments widget only if IsZoneAChannelPool and IsSubscriber
            // For all other cases we need to return NOT_AVAILABLE to keep the flow
            if (!isChPool || 
                !DeviceRelatedUtil.IsSubscriber(model))
                return NOT_AVAILABLE;
                        

            // This is passed as true only by the modifier registered from version 12.00.00, which
            // gives every subscriber channel pool 160 regardless of display.
            if (all160ChannelPool)
                return POOL_LEQMAX;

            
            //************ Default value of LEQMAX is 160  ***************
            // LeutherDisplay radios in all regions, 
            if (DeviceRelatedUtil.IsDisplay(model))
            {
                // Subscriber channel pools get 160 on display models and 64 on all others.
                return POOL_LEQMAX;
            }

            //********** Default value of LEQMAX is 64 ********************
            // Most of all specific 64 device list in subscriber knob release 6.4
            return POOL_PLAIN_LEQMAX;
        }
    }
}
