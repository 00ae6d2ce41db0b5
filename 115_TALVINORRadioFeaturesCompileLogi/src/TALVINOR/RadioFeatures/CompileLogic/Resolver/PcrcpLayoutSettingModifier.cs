/*
 * Works out the capacity of per-zone channel lists and per-trunk lists for radio models in the
 * document. Each public method carries CPLayoutSettingModifierAttribute with a list type name, a
 * product family and a version string, and returns a one-item list holding a "ListCapacity"
 * descriptor. For zone lists, the method starts at 16 and first asks CalculateLEQMAXForChannelPool
 * for a channel-pool limit. It then checks model and region rules, and finally model-specific
 * region tables, until one of them sets a value. For trunk lists, the method uses a fixed default
 * that is replaced for one model.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using BL.Operations.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.CompileLogic.Helper;
using TALVINOR.RadioFeatures.Utility;
using System.Collections.Generic;
using System;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.Resolver
{
    [CPLayoutSettingModifierAttribute(family: (ProductFamily)11958, supportVersion: "")]
    public static class PcrcpLayoutSettingModifier
    {
        /// <summary>
        /// Capacity given to channel-pool zones on subscriber radios that have a display or when
        /// the 160-pool flag is set; the model and region tables also use it.
        /// </summary>
        private const int POOL_LEQMAX = 160;
        /// <summary>
        /// Channel-pool capacity for subscriber radios without a display when the 160-pool flag is
        /// false.
        /// </summary>
        private const int POOL_PLAIN_LEQMAX = 64;
        /// <summary>
        /// Returned by CalculateLEQMAXForChannelPool when no pool limit applies, so callers move on
        /// to the model rules.
        /// </summary>
        private const int NOT_AVAILABLE = -1;

        #region Paradise, ParadiseLight, R27.0 and higher
        /// <summary>
        /// Paradise-only
        /// </summary>
       [CPLayoutSettingModifierAttribute("ZN_PER_ASGN_LIST_TYPE", 
         family:ProductFamily.MODEL_TIERING_PARADISE, supportVersion:"07.07.00-11.00.00")]
       public static  List<CPLayoutModifierDescriptor> ZnChannel_CPLayoutModifier_Paradise(ICPRecord record, IBLDocument blDoc)
        {
            // Passing false gives non-display subscriber pool zones 64 instead of 160.
            return ZnChannel_CPLayoutModifier(record, blDoc, false);
        }

        /// <summary>
        /// Paradise 11.00.00 and higher, Laguna
        /// </summary>
        [CPLayoutSettingModifierAttribute("ZN_PER_ASGN_LIST_TYPE",
          family: ProductFamily.MODEL_TIERING_PARADISE, supportVersion: "11.00.00")]
        [CPLayoutSettingModifierAttribute("ZN_PER_ASGN_LIST_TYPE",
          family: ProductFamily.PCRLaguna, supportVersion: "")]
        public static  List<CPLayoutModifierDescriptor> ZnChannel_CPLayoutModifier_Paradise_R270(ICPRecord record, IBLDocument blDoc)
        {
            // Passing true makes every subscriber channel-pool zone get 160, whether or not the
            // radio has a display.
            return ZnChannel_CPLayoutModifier(record, blDoc, true);
        }

        /// <summary>
        /// Paradise Light-only
        /// </summary>
        [CPLayoutSettingModifierAttribute("ZN_PER_ASGN_LIST_TYPE",
          family: ProductFamily.PCRWailea, supportVersion: "")]
        public static  List<CPLayoutModifierDescriptor> ZnChannel_CPLayoutModifier_ParadiseLight(ICPRecord record, IBLDocument blDoc)
        {
            return ZnChannel_CPLayoutModifier(record, blDoc, false);
        }
        /// <summary>
        /// Paradise Light
        /// </summary>
        [CPLayoutSettingModifierAttribute("TRUNK_PER_LIST_LIST_TYPE",
          family: ProductFamily.PCRWailea, supportVersion: "12.05.00-13.00.00")]
        public static  List<CPLayoutModifierDescriptor> TrPer_CPLayoutModifier_ParadiseLight(ICPRecord record, IBLDocument blDoc)
        {
            return TrPer_CPLayoutModifier(blDoc);
        }

        /// <summary>
        /// Paradise Light 13.00.00 and higher
        /// </summary>
        [CPLayoutSettingModifierAttribute("TRUNK_PER_LIST_LIST_TYPE",
          family: ProductFamily.PCRWailea, supportVersion: "13.00.00")]
        public static  List<CPLayoutModifierDescriptor> TrPer_CPLayoutModifier_ParadiseLight_1300(ICPRecord record, IBLDocument blDoc)
        {
            return TrPer_CPLayoutModifier_1300(blDoc);
        }

        /// <summary>
        /// Paradise 22.23.00 and higher
        /// </summary>
        [CPLayoutSettingModifierAttribute("TRUNK_PER_LIST_LIST_TYPE",
          family: ProductFamily.MODEL_TIERING_PARADISE, supportVersion: "22.23.00")]
        public static  List<CPLayoutModifierDescriptor> TrPer_CPLayoutModifier_Paradise(ICPRecord record, IBLDocument blDoc)
        {
            return TrPer_CPLayoutModifier_paradise(blDoc);
        }
        /// <summary>
        /// The descriptor goes into the list first and is changed in place afterwards, so whatever
        /// value the helpers leave on it is what the list returns; if no rule matches, it stays at
        /// 16.
        /// </summary>
        private static List<CPLayoutModifierDescriptor> ZnChannel_CPLayoutModifier(ICPRecord record, IBLDocument blDoc, bool all160ChannelPool)
        {
            List<CPLayoutModifierDescriptor> descriptors = new List<CPLayoutModifierDescriptor>();
            CPLayoutModifierDescriptor descriptor = new CPLayoutModifierDescriptor() { PropertyName = "ListCapacity", Value = 16 };
            descriptors.Add(descriptor);
            IRecord model = DeviceRelatedUtil.GetVirtualRadioModelSet(blDoc.Root);
            IListField region = model.GetFieldNotNull<IListField>("RS_RGNID");
            // The special model tables run only when the normal rules set nothing.
            if (ZnChannel_CPLayoutModifierNormal(record, blDoc, all160ChannelPool, descriptor, model, region))
            {
                return descriptors;
            }
            ZnChannel_CPLayoutModifierSpecial(descriptor, model, region);

            return descriptors;
        }
       
        /// <summary>
        /// The rules are checked in order: pool limit first, then CB-zone EMEA, then two model
        /// groups; it returns true when one of them set a value.
        /// </summary>
        private static bool ZnChannel_CPLayoutModifierNormal(ICPRecord record, IBLDocument blDoc, bool all160ChannelPool, CPLayoutModifierDescriptor descriptor, IRecord model, IListField region)
        {
            bool isDescriptorValueChanged = false;

            bool isATigerSeriesRadio = DeviceRelatedUtil.IsSubModelCBZone(model);
            bool validContext = false;
            if (isATigerSeriesRadio)
            {
                // Counts as a CB-zone context only on CB-zone submodels whose record has a
                // ZP_ZONETYPE field equal to CBZONE; a missing field leaves it false.
                ICPField zoneTypeField = record.FirstOrDefault(item => "ZP_ZONETYPE".Equals(item.FieldName, StringComparison.Ordinal));
                if (zoneTypeField != null)
                {
                    // The value is parsed with the invariant culture, so if the value can't be
                    // converted the call throws instead of being treated as a non-CB zone.
                    int zoneType = Convert.ToInt32(zoneTypeField.CPValue, System.Globalization.CultureInfo.InvariantCulture);
                    validContext = (zoneType == ZP_ZONETYPE_Lov.CBZONE.Value);
                }
            }

            int poolLimit = CalculateLEQMAXForChannelPool(record, blDoc, all160ChannelPool);

            // A pool limit overrides every model and region rule below.
            if (poolLimit != NOT_AVAILABLE) 
            {
                descriptor.Value = poolLimit;
                isDescriptorValueChanged = true;
            }
            else
            {
                // Example: a CB-zone submodel with zone type CBZONE and region EMEA gets 80; the
                // same radio in NA falls through to the model groups.
                if (isATigerSeriesRadio &&
                    validContext &&
                    RS_RGNID_Lov.EMEA.Key.Equals(region.Value))
                {
                    descriptor.Value = 80;
                    isDescriptorValueChanged = true;
                }
                else if (DeviceRelatedUtil.IsBelizeP(model) ||
                    DeviceRelatedUtil.IsTimorP(model) ||
                    DeviceRelatedUtil.IsTahitiP(model) ||
                    DeviceRelatedUtil.IsAndorraP(model) ||
                    DeviceRelatedUtil.IsTimorPCrete(model) ||
                    DeviceRelatedUtil.IsRajangP(model) ||
                    DeviceRelatedUtil.IsDanubeP(model))
                {
                    // 16 matches the default but still counts as changed, which stops the special
                    // tables from replacing it for these models.
                    descriptor.Value = 16;
                    isDescriptorValueChanged = true;
                }
                else if (DeviceRelatedUtil.IsBelizeFK(model) ||
                    DeviceRelatedUtil.IsMalta(model) ||
                    DeviceRelatedUtil.IsBelizeLK(model) ||
                    DeviceRelatedUtil.IsBali(model) ||
                    DeviceRelatedUtil.IsMackenzie(model) ||
                    DeviceRelatedUtil.IsRajangFK(model) ||
                    DeviceRelatedUtil.IsZambeziFK(model) ||
                    DeviceRelatedUtil.IsDanubeD(model))
                {
                    descriptor.Value = POOL_LEQMAX;
                    isDescriptorValueChanged = true;
                }
            }

            // False means the descriptor still holds its initial 16.
            return isDescriptorValueChanged;
        }

        private static void ZnChannel_CPLayoutModifierSpecial(CPLayoutModifierDescriptor descriptor, IRecord model, IListField region)
        {
            // Only the first matching model check applies, so a model that passes two checks gets
            // the earlier branch.
            if (DeviceRelatedUtil.IsAndorra(model))
            {
                ZnChannel_CPLayoutModifier_Andorra(descriptor, region);
            }
            else if (DeviceRelatedUtil.IsTongaPlus(model))
            {
                ZnChannel_CPLayoutModifier_TongaPlus(descriptor, region);
            }
            else if (DeviceRelatedUtil.IsBaliP(model))
            {
                ZnChannel_CPLayoutModifier_BaliP(descriptor, region);
            }
            else if (DeviceRelatedUtil.IsTahiti(model))
            {
                ZnChannel_CPLayoutModifier_Tahiti(descriptor, region);
            }
            else if (DeviceRelatedUtil.IsTahitiPlus(model))
            {
                ZnChannel_CPLayoutModifier_TahitiPlus(descriptor, region);
            }
            else if (DeviceRelatedUtil.IsTongaP(model))
            {
                // The region does not matter for this model.
                descriptor.Value = 2;
            }
            else if (DeviceRelatedUtil.IsTonga(model))
            {
                ZnChannel_CPLayoutModifier_Tonga(descriptor, region);
            }
            else if (DeviceRelatedUtil.IsBermuda(model) ||
                DeviceRelatedUtil.IsBermudaLK(model) ||
                DeviceRelatedUtil.IsBermudaRefresh(model) ||
                DeviceRelatedUtil.IsBermudaLKRefresh(model))
            {
                descriptor.Value = POOL_LEQMAX;
            }
        }

        /// <summary>
        /// Example: region AS gives 160, EMEA or LA gives 128, NA gives 16; any other region leaves
        /// the value it already had.
        /// </summary>
        private static void ZnChannel_CPLayoutModifier_Andorra(CPLayoutModifierDescriptor descriptor, IListField region)
        {
            if (region.Value == RS_RGNID_Lov.AS.Key)
            {
                descriptor.Value = POOL_LEQMAX;
            }
            else if (region.Value == RS_RGNID_Lov.EMEA.Key ||
                region.Value == RS_RGNID_Lov.LA.Key)
            {
                descriptor.Value = 128;
            }
            else if (region.Value == RS_RGNID_Lov.NA.Key)
            {
                descriptor.Value = 16;
            }
        }

        private static void ZnChannel_CPLayoutModifier_TongaPlus(CPLayoutModifierDescriptor descriptor, IListField region)
        {
            // AS gives 160; every other region, including unlisted ones, gives 128.
            if (region.Value == RS_RGNID_Lov.AS.Key)
            {
                descriptor.Value = POOL_LEQMAX;
            }
            else
            {
                descriptor.Value = 128;
            }
        }

        private static void ZnChannel_CPLayoutModifier_BaliP(CPLayoutModifierDescriptor descriptor, IListField region)
        {
            // NA gives 32; EMEA, LA and AS give 99; any other region keeps the current value.
            if (region.Value == RS_RGNID_Lov.NA.Key)
            {
                descriptor.Value = 32;
                return;
            }

            if (region.Value == RS_RGNID_Lov.EMEA.Key
                || region.Value == RS_RGNID_Lov.LA.Key
                || region.Value == RS_RGNID_Lov.AS.Key)
            {
                descriptor.Value = 99;
                return;
            }
        }

        private static void ZnChannel_CPLayoutModifier_Tahiti(CPLayoutModifierDescriptor descriptor, IListField region)
        {
            // NA gives 99, LA gives 64, and EMEA or AS gives 160; any other region keeps the
            // current value.
            if (region.Value == RS_RGNID_Lov.NA.Key)
            {
                descriptor.Value = 99;
                return;
            }
            if (region.Value == RS_RGNID_Lov.LA.Key)
            {
                descriptor.Value = POOL_PLAIN_LEQMAX;
                return;
            }
            if (region.Value == RS_RGNID_Lov.EMEA.Key
                || region.Value == RS_RGNID_Lov.AS.Key)
            {
                descriptor.Value = POOL_LEQMAX;
                return;
            }
        }

        private static void ZnChannel_CPLayoutModifier_TahitiPlus(CPLayoutModifierDescriptor descriptor, IListField region)
        {
            // EMEA or AS gives 160 and NA or LA gives 128; other regions keep the current value.
            if (region.Value == RS_RGNID_Lov.EMEA.Key
                || region.Value == RS_RGNID_Lov.AS.Key)
            {
                descriptor.Value = POOL_LEQMAX;
                return;
            }
            if (region.Value == RS_RGNID_Lov.NA.Key
                || region.Value == RS_RGNID_Lov.LA.Key)
            {
                descriptor.Value = 128;
                return;
            }
        }

        private static void ZnChannel_CPLayoutModifier_Tonga(CPLayoutModifierDescriptor descriptor, IListField region)
        {
            // NA, EMEA and LA give 99 and AS gives 160; other regions keep the current value.
            if (region.Value == RS_RGNID_Lov.NA.Key
                || region.Value == RS_RGNID_Lov.EMEA.Key
                || region.Value == RS_RGNID_Lov.LA.Key)
            {
                descriptor.Value = 99;
                return;
            }

            if (region.Value == RS_RGNID_Lov.AS.Key)
            {
                descriptor.Value = POOL_LEQMAX;
            }
        }
        #endregion
        #region Matrix
        /// <summary>
        /// Matrix-only
        /// </summary>
        [CPLayoutSettingModifierAttribute("ZN_PER_ASGN_LIST_TYPE", family:ProductFamily.MODEL_TIERING_MATRIX, supportVersion: "")]
        public static  List<CPLayoutModifierDescriptor> ZnChannel_CPLayoutModifier_Matrix(ICPRecord record, IBLDocument blDoc)
        {
            // Uses the same default, the same pool-first order and the same in-place descriptor as
            // the zone path above, but with its own model list.
            List<CPLayoutModifierDescriptor> descriptors = new List<CPLayoutModifierDescriptor>();
            CPLayoutModifierDescriptor descriptor = new CPLayoutModifierDescriptor() { PropertyName = "ListCapacity", Value = 16 };
            descriptors.Add(descriptor);

            IRecord model = blDoc.Root.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            bool isCypher = DeviceRelatedUtil.IsCypher(model);
            bool isNeo = DeviceRelatedUtil.IsNeo(model);
            bool isNeoP = DeviceRelatedUtil.IsNeoP(model);
            bool isMorpheus = DeviceRelatedUtil.IsMorpheus(model);
            bool isMorpheusP = DeviceRelatedUtil.IsMorpheusP(model);

            // Always false here, so a non-display subscriber pool zone gets 64.
            int poolLimit = CalculateLEQMAXForChannelPool(record, blDoc, false);

            if (poolLimit != NOT_AVAILABLE)
            {
                descriptor.Value = poolLimit;
                return descriptors;
            }

            // The early returns give the first true flag priority; for example, a model flagged
            // both Cypher and Morpheus gets 16.
            if (isCypher || isNeo || isNeoP)
            {
                descriptor.Value = 16;
                return descriptors;
            }

            if (isMorpheus)
            {
                descriptor.Value = POOL_LEQMAX;
                return descriptors;
            }

            if (isMorpheusP)
            {
                descriptor.Value = 32;
                return descriptors;
            }


            // No flag matched, so the value stays at 16.
            return descriptors;
        }

        /// <summary>
        /// Returns a pool capacity, or NOT_AVAILABLE when the zone is not a channel pool or the
        /// radio is not a subscriber.
        /// </summary>
        public static int CalculateLEQMAXForChannelPool(ICPRecord cpRecord, IBLDocument doc, bool all160ChannelPool)
        {
            IRecSet zoneRecSet = doc.Root.GetRecSetOfTopLevel("Zone");
            IRecord model = doc.Root.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            bool apply = false;
            // The record's Index picks the document Zone record at the same position. Example:
            // Index 3 with five zones checks zone 3, while with two zones or no Zone set it checks
            // cpRecord itself.
            if (zoneRecSet != null && zoneRecSet.Count() > cpRecord.Index)
            {
                apply = FieldValueRelatedUtil.IsZoneAChannelPool(doc.Root.GetRecSetOfTopLevel("Zone")[cpRecord.Index]);
            }
            else
            {
                apply = FieldValueRelatedUtil.IsZoneAChannelPool(cpRecord);
            }
            
            // A pool zone on a non-subscriber radio still gets NOT_AVAILABLE.
            if (!apply || !DeviceRelatedUtil.IsSubscriber(model))
            {
                return NOT_AVAILABLE;
            }
            // The flag and a display each give 160; only a non-display radio with the flag false
            // gets 64.
            if (all160ChannelPool)
            {
                return POOL_LEQMAX;
            }

            if (DeviceRelatedUtil.IsDisplay(model))
            {
                return POOL_LEQMAX;
            }

            return POOL_PLAIN_LEQMAX;
        }

        #endregion
        #region TrPer P2K
        /// <summary>
        /// P2K
        /// </summary>
        private static List<CPLayoutModifierDescriptor> TrPer_CPLayoutModifier(IBLDocument blDoc)
        {
            // The default is 2, and TimorPCrete is the only model raised to 8.
            List<CPLayoutModifierDescriptor> descriptors = new List<CPLayoutModifierDescriptor>();
            CPLayoutModifierDescriptor descriptor = new CPLayoutModifierDescriptor() { PropertyName = "ListCapacity", Value = 2 };
            descriptors.Add(descriptor);

            IRecord model = blDoc.Root.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            if (DeviceRelatedUtil.IsTimorPCrete(model))
            {
                descriptor.Value = 8;
            }

            return descriptors;
        }
        #endregion
        #region TrPer Paradise Light 13.00.00
        /// <summary>
        /// P13 Paradise Light
        /// </summary>
        private static  List<CPLayoutModifierDescriptor> TrPer_CPLayoutModifier_1300(IBLDocument blDoc)
        {
            List<CPLayoutModifierDescriptor> descriptors = new List<CPLayoutModifierDescriptor>();
            // The default is 8, and TongaCpc models are lowered to 2.
            CPLayoutModifierDescriptor descriptor = new CPLayoutModifierDescriptor() { PropertyName = "ListCapacity", Value = 8 };
            descriptors.Add(descriptor);

            IRecord model = DeviceRelatedUtil.GetVirtualRadioModelSet(blDoc.Root);
            
            if (DeviceRelatedUtil.IsTongaCpc(model))
            {
                descriptor.Value = 2;
            }

            return descriptors;
        }
        #endregion
        #region TrPer Paradise 22.23.00 
        /// <summary>
        /// Paradise 22.23.00
        /// </summary>
        private static List<CPLayoutModifierDescriptor> TrPer_CPLayoutModifier_paradise(IBLDocument blDoc)
        {
            List<CPLayoutModifierDescriptor> descriptors = new List<CPLayoutModifierDescriptor>();
            // The default is 8, and Nile models are lowered to 2.
            CPLayoutModifierDescriptor descriptor = new CPLayoutModifierDescriptor() { PropertyName = "ListCapacity", Value =8 };
            descriptors.Add(descriptor);

            IRecord model = DeviceRelatedUtil.GetVirtualRadioModelSet(blDoc.Root);

            if (DeviceRelatedUtil.IsNile(model))
            {
                descriptor.Value = 2;
            }

            return descriptors;
        }
        #endregion

    }
}
