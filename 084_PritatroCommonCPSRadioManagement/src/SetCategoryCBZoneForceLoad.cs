/*
 * Builds the set category for the channel list of a CB zone and seeds it with a fixed channel
 * plan. The static factory accepts only a ZoneItems record set whose parent zone has ZP_ZONETYPE
 * set to the CB zone key. When that list is empty, the factory at once adds 80 analog channels.
 * Each channel record is created in the force-load record set and filled with per-index CB
 * defaults. A new embedded record is then created whose reference field points back at that
 * channel, and the UUID pair is stored in forceRecordToEmbeddedRecordMap. Moving sets and the
 * multi-set pre-add are both refused.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.LegacyCustomException;
using RMCBLL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{

    class SetCategoryCBZoneForceLoad : SetCategoryWeakTypeForceLoad
    {
        /// <summary>
        /// Copies of the constructor arguments, kept so AddOneSet can create and link the embedded
        /// record for each added channel.
        /// </summary>
        private readonly string refFieldName;
        private readonly IRecSet embeddedRecSet;

        public SetCategoryCBZoneForceLoad(IRecSet embeddedRecSet, IRecSet forceLoadRecSet, string refFieldName, List<string> expendFieldList)
             : base(embeddedRecSet, forceLoadRecSet, refFieldName, expendFieldList)
        {
            this.refFieldName = refFieldName;
            this.embeddedRecSet = embeddedRecSet;
        }

        /// <summary>
        /// Returns null when the record set is not ZoneItems or its parent zone is not a CB zone,
        /// so callers must handle null. The parent of ZoneItems is expected to be a record holding
        /// a ZP_ZONETYPE list field.
        /// </summary>
        public static SetCategoryCBZoneForceLoad CanCBZoneLoad(IRecSet recSet, IRecSet forceLoadRecSet, string refFieldName, List<string> expendFieldList)
        {
            if (recSet.Name.Equals("ZoneItems"))
            {
                IRecord parrentRecord = recSet.Parent as IRecord;
                IListField zpZonetype = (IListField)parrentRecord.GetField("ZP_ZONETYPE");
                string zoneType = zpZonetype.Value;
                if (zoneType == global::TALVINOR.RadioFeatures.Consts.ZP_ZONETYPE_Lov.CBZONE.Key)
                {
                    SetCategoryCBZoneForceLoad setCategoryCBZone = new SetCategoryCBZoneForceLoad(recSet, forceLoadRecSet, refFieldName, expendFieldList);
                    // Seeding happens only while the zone has no items, so a CB zone that already
                    // has channels keeps them unchanged.
                    if (recSet.TotalNum <= 0)
                    {
                        // Requests 80 records of type "Analog"; the map turns that display name
                        // into the key ANLGCONV, which is written into CP_PERSTYPE.
                        AddSetWithWeakTypeContext magSet = new AddSetWithWeakTypeContext
                        {
                            SetKey = "CP_PERSTYPE",
                            SelectedSetType = "Analog",
                            SetCount = 80,
                            DisplayNameToKeyMapList = new Dictionary<string, string> { { "Analog", "ANLGCONV" } },
                        };
                        setCategoryCBZone.AddOneSet(magSet);
                    }
                    return setCategoryCBZone;
                }
            }
            return null;
        }

        /// <summary>
        /// Acts only for an AddSetWithWeakTypeContext with a positive SetCount; any other context,
        /// or a count of zero, adds nothing.
        /// </summary>
        public override void AddOneSet(AddSetsContext context = null)
        {
            if (context is AddSetWithWeakTypeContext)
            {
                // The active set from before the add, restored if any step below throws.
                var temptBeforeAdd = this.ActiveSet;
                AddSetWithWeakTypeContext contextTemp = context as AddSetWithWeakTypeContext;
                if (contextTemp.SetCount > 0)
                {
                    this.RecSet.Document.SetModifyFlag();
                    try
                    {
                        for (int i = 0; i < contextTemp.SetCount; i++)
                        {
                            // Creates the record with CP_PERSTYPE already set. A SelectedSetType
                            // missing from DisplayNameToKeyMapList throws KeyNotFoundException,
                            // which the generic catch below rewraps.
                            IRecord addRecord = RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecordWithInputData(this.RecSet, new List<KeyValuePair<string, object>>() { new KeyValuePair<string, object>(contextTemp.SetKey, contextTemp.DisplayNameToKeyMapList[contextTemp.SelectedSetType]) });

                            IListField cpCbchannel = (IListField)addRecord.GetField("CP_CBCHANNEL");
                            cpCbchannel.Value = global::TALVINOR.RadioFeatures.Consts.CP_CBCHANNEL_Lov.CBCHANNEL.Key;
                            IStrField cpCnvperalias = (IStrField)addRecord.GetField("CP_CNVPERSALIAS");
                            // The alias is 1-based: i = 0 gives "Channel1" and i = 79 gives
                            // "Channel80".
                            cpCnvperalias.Value = "Channel" + (i + 1).ToString();
                            IListField cpUseld = (IListField)addRecord.GetField("CP_USELD");
                            // The USELD, talkaround, RX-only and RX/TX frequency values all come
                            // from CBChannelConsts indexed by the same zero-based i.
                            cpUseld.Value = global::TALVINOR.RadioFeatures.Consts.CBChannelConsts.GetCP_USELD(i);
                            IBoolField cpTalkaroundEn = (IBoolField)addRecord.GetField("CP_TALKAROUNDEN");
                            cpTalkaroundEn.Value = global::TALVINOR.RadioFeatures.Consts.CBChannelConsts.GetAllowTalkaroundValue(i);
                            IBoolField cpRxonlyEn = (IBoolField)addRecord.GetField("CP_RXONLYEN");
                            cpRxonlyEn.Value = global::TALVINOR.RadioFeatures.Consts.CBChannelConsts.GetRXOnlyValue(i);
                            IDecimalField cpRxfreq = (IDecimalField)addRecord.GetField("CP_RXFREQ");
                            cpRxfreq.Value = global::TALVINOR.RadioFeatures.Consts.CBChannelConsts.GetRXFrequencyValue(i);
                            IDecimalField cpTxfreq = (IDecimalField)addRecord.GetField("CP_TXFREQ");
                            cpTxfreq.Value = global::TALVINOR.RadioFeatures.Consts.CBChannelConsts.GetTXFrequencyValue(i);
                            IIntegerField cpRssithrshd = (IIntegerField)addRecord.GetField("CP_MTSTFCCTP1RSSITHRSHD_SUBS");
                            // The RSSI threshold and CP_TOT are the same for every channel, unlike
                            // the per-index values above.
                            cpRssithrshd.Value = -80;
                            IIntegerField cpTot = (IIntegerField)addRecord.GetField("CP_TOT");
                            cpTot.Value = 180;

                            // The embedded record's reference field is pointed at the channel's
                            // UUID, and the pair is recorded in the map. Dictionary.Add throws if
                            // the channel UUID is already a key.
                            IRecord newRecord = RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(embeddedRecSet);
                            ((IRefField)newRecord[refFieldName]).Value = addRecord.UUID;
                            this.forceRecordToEmbeddedRecordMap.Add(addRecord.UUID, newRecord.UUID);
                        }
                        // Refresh rebuilds Sets from the records, so the newest set can then be
                        // made active and the added sets named.
                        this.Refresh();
                        ActiveSet = this.Sets.Last();
                        this.InitAddedSetName(this.RecSet, contextTemp.SetCount);
                    }
                    catch (Pritatro.Common.CustomException.CommonException)
                    {
                        // A CommonException keeps its type and is rethrown after the sets are
                        // refreshed and the earlier active set is restored.
                        this.Refresh();
                        this.ActiveSet = temptBeforeAdd;
                        throw;
                    }
                    catch (Exception)
                    {
                        // Any other exception is replaced by a LegacyCommonException with the
                        // internal-error code and the add-set title.
                        this.Refresh();
                        this.ActiveSet = temptBeforeAdd;
                        throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ERROR_LEGACY_INTERNAL, Resources.RMC_Title_AddSet);
                    }
                }
            }
        }

        /// <summary>
        /// Always false, so the multi-set pre-add is never offered for this category.
        /// </summary>
        public override bool CanPreAddMultipleSets()
        {
            return false;
        }

        /// <summary>
        /// Reordering is disabled; MoveSet below is empty to match.
        /// </summary>
        public override bool CanMoveSet(Set set, int offSet)
        {
            return false;
        }

        public override void MoveSet(Set set, int offSet)
        {
        }
    }
}
