/*
 * Applies product-specific fix-ups when conventional personality records are created. For Tonga
 * radios in the AS region that are UHF and not the Indonesian variant, the set-level hook tops the
 * channel set up to 124 digital conventional channels and rewrites every channel's frequencies and
 * alias. It then points the public zone's items at those channels, so the channels are filled
 * first because the zone step copies their UUIDs. For Paradise, Matrix and Matrix repeater, the
 * per-record hook acts only on records created from record data. For digital channels it links
 * them to the first contact, group list and signaling system, and the Matrix families also force
 * emphasis, plus CP_ENHCPRVCYIT for the repeater, to NONE.
 */
using BL.Core.Interface;

using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

using System;
using System.Collections.Generic;
using System.Globalization;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External
{
    [ConstraintSettingClass(ConstraintGroup.ConventionalPersonality, ConstraintLevel.External)]
    public static class NewChannelRecord
    {
        /// <summary>
        /// Target count for both the channel set and the public zone's items.
        /// </summary>
        private const int MAXCHANNEL_TONGA = 124;

        [ProductCPVersion(Product = ProductFamily.Tonga)]
        [HostNode("NewFixupTopSetExtension", "RecSet")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("PCRContacts")]
        [ReferSet("DigitalRXGroupList")]
        [ReferSet("SignalingSystems")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        [ReferSet("VirtualRadioModel")]
        public static void ConNewRecordExtension_ParadiseLight(IRecSet recSet)
        {
            IRecord vrModelRecord = recSet.GetVirtualRadioModelSet();
            string region = vrModelRecord.GetRegion();

            if (region.Equals(RS_RGNID_Lov.AS.Key) && vrModelRecord.IsTonga() && vrModelRecord.IsUHF() && !vrModelRecord.IsTongaASIndonesia())
            {
                recSet.DelRecordsInConstructMode(1, 1);

                IRecSet channels = recSet;

                AddDefaultChannelTo124Channels(channels);

                UpdateZoneItemsForNewDefaultChannels(channels);
            }
        }


        private static void AddDefaultChannelTo124Channels(IRecSet channels)
        {
            string inputProperty = "CP_PERSTYPE";
            var inputValue = CP_PERSTYPE_Lov.DGTLCONV6PT25.Key

                ;
            var itemPair = new KeyValuePair<string, object>(inputProperty, inputValue);
            // If a record with this CP_PERSTYPE cannot be appended, no channels are added, but the
            // copy, frequency and alias steps below still run on the channels already present.
            if (channels.CanAppendRecordWithInput(itemPair))
            {
                // Example: with 1 channel present, 124 - 1 = 123 channels are appended; with 124
                // or more, the loop does not run.
                int needNewChnCount = MAXCHANNEL_TONGA - channels.TotalNum;
                for (int i = 0; i < needNewChnCount; i++)
                {
                    // Each append gets its own filter list holding the same CP_PERSTYPE pair, so
                    // every new channel is created as DGTLCONV6PT25.
                    List<KeyValuePair<string, object>> itemsFilter = new List<KeyValuePair<string, object>> { itemPair };
                    channels.AppendRecordWoChildSetAndInputData(itemsFilter);
                }
            }

            // Copies every CPS-programmable reference field of the first channel onto the second.
            // Other fields of the second channel, and all later channels, are not touched here.
            foreach (INode node in channels[1].Children)
            {
                if (node is IRefField && !node.Cast<IField>().IsNotCPSProgrammableField())
                {
                    IRefField srcRefField = channels[0].GetFieldNotNull<IRefField>(node.Name);
                    node.Cast<IRefField>().Value = srcRefField.Value;
                }
            }

            // Runs over all channels, including any that existed before, so their frequencies and
            // aliases are overwritten too.
            for (int i = 0; i < channels.TotalNum; i++)
            {
                {
                    var txFrequency = channels[i].GetChildNotNull<IDecimalField>("CP_TXFREQ");
                    var rxFrequency = channels[i].GetChildNotNull<IDecimalField>("CP_RXFREQ");
                    double startFreq = 423.1875;
                    // Transmit and receive get the same value, stepping 0.0125 per index: i = 0
                    // gives 423.1875, i = 1 gives 423.2, and i = 123 gives 424.725.
                    txFrequency.Value = Convert.ToDecimal((i * 0.0125) + startFreq);
                    rxFrequency.Value = Convert.ToDecimal((i * 0.0125) + startFreq);
                }

                {
                    var channelAlias = channels[i].GetChildNotNull<IStrField>("CP_CNVPERSALIAS");
                    // The one-based index is zero-padded to three digits, so i = 0 becomes CH001
                    // and i = 123 becomes CH124.
                    string seq = Convert.ToString(i + 1, NumberFormatInfo.InvariantInfo).PadLeft(3, '0');
                    channelAlias.Value = FormattableString.Invariant($"CH{seq}");
                }
            }
        }

        private static void UpdateZoneItemsForNewDefaultChannels(IRecSet channels)
        {
            IRecSet zoneSet = channels.GetRecSetOfTopLevel("Zone");
            IRecord zonePublic = null;
            // The loop keeps overwriting, so the last zone that is not a channel pool is chosen;
            // if every zone is a pool, nothing is updated.
            foreach (IRecord zone in zoneSet)
            {
                if (!zone.IsZoneAChannelPool())
                {
                    zonePublic = zone;
                }
            }

            if (zonePublic != null)
            {
                var zoneItems = zonePublic.GetRecSetFromSelf("ZoneItems");

                int needNewZoneItemCount = MAXCHANNEL_TONGA - zoneItems.TotalNum;
                // Zone items are appended only when CanAppendRecords allows the full shortfall.
                if (zoneItems.CanAppendRecords(needNewZoneItemCount))
                {
                    zoneItems.AppendRecordsWiChildSet(needNewZoneItemCount);
                }

                // Links zone item i to channel i by UUID, so the zone lists the channels in
                // channel-set order.
                for (int i = 0; i < channels.TotalNum; i++)
                {
                    var zoneItem = zoneItems[i];
                    var uuid = channels[i].UUID;
                    zoneItem.GetChildNotNull<IRefField>("ZP_PERSIT").Value = uuid;
                }
            }
        }

        private static void FixDefaultDigitalConventionalPersonalityReference(IRecord cpRecord)
        {
            // Non-digital channels keep their references as they are.
            if (!cpRecord.IsDigitalChannel()) { return; }

            string contactUUID = GetFirstTopSetRecordUUID(cpRecord, "PCRContacts");

            string groupUUID = GetFirstTopSetRecordUUID(cpRecord, "DigitalRXGroupList");

            string signalSystemUUID = GetFirstTopSetRecordUUID(cpRecord, "SignalingSystems");

            // Each reference is set only when its top-level set has at least one record, and the
            // one signaling system UUID fills both the transmit and receive fields.
            if (!String.IsNullOrEmpty(contactUUID))
            {
                cpRecord.GetFieldNotNull<IRefField>("CP_UKPPERS").Value = contactUUID;
            }
            if (!String.IsNullOrEmpty(groupUUID))
            {
                cpRecord.GetFieldNotNull<IRefField>("CP_TGLISTIT").Value = groupUUID;
            }
            if (!String.IsNullOrEmpty(signalSystemUUID))
            {
                cpRecord.GetFieldNotNull<IRefField>("CP_TXSIGSYSIT").Value = signalSystemUUID;
                cpRecord.GetFieldNotNull<IRefField>("CP_RXSIGSYSIT").Value = signalSystemUUID;
            }
        }

        private static string GetFirstTopSetRecordUUID(INode node, string topSet)
        {
            var recSet = node.GetRecSetOfTopLevel(topSet);
            // Returns null for a missing or empty set, which the caller treats as nothing to
            // assign.
            if (recSet != null && recSet.TotalNum > 0) { return recSet[0].UUID; }

            return null;
        }

        [ProductCPVersion(Product = ProductFamily.Paradise)]
        [HostNode("NewFixupTopRecordExtension", "RecSet")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("PCRContacts")]
        [ReferSet("DigitalRXGroupList")]
        [ReferSet("SignalingSystems")]
        [ReferSet("VirtualRadioModel")]
        public static void ConNewRecordExtension_Paradise(IRecSet recSet, IRecord cpRecord)
        {
            // Records created any other way are left as they are; only records created from record
            // data are fixed up.
            if (cpRecord.CreateRel != CreateRelationship.RecordData)
            {
                return;
            }
            FixDefaultDigitalConventionalPersonalityReference(cpRecord);
        }

        [ProductCPVersion(Product = ProductFamily.Matrix)]
        [HostNode("NewFixupTopRecordExtension", "RecSet")]
        [ReferSet("PCRContacts")]
        [ReferSet("DigitalRXGroupList")]
        [ReferSet("SignalingSystems")]
        public static void ConNewRecordExtension_Matrix(IRecSet recSet, IRecord cpRecord)
        {
            if (cpRecord.CreateRel != CreateRelationship.RecordData)
            {
                return;
            }

            //For Matrix radio product, the default emphasis level sets to "None"
            if (cpRecord.IsDigitalChannel())
            {
                cpRecord.GetFieldNotNull<IListField>("CP_EMPHASEL").Value
                    = CP_EMPHASEL_Lov.NONE.Key;
            }


            FixDefaultDigitalConventionalPersonalityReference(cpRecord);
        }

        [ProductCPVersion(Product = ProductFamily.MatrixRepeater)]
        [HostNode("NewFixupTopRecordExtension", "RecSet")]
        [ReferSet("SignalingSystems")]
        public static void ConNewRecordExtension_MatrixRepeater(IRecSet recSet, IRecord cpRecord)
        {
            if (cpRecord.CreateRel != CreateRelationship.RecordData)
            {
                return;
            }

            //For Matrix repeater product, the default emphasis level sets to "None"
            if (cpRecord.IsDigitalChannel())
            {
                cpRecord.GetFieldNotNull<IListField>("CP_EMPHASEL").Value
                    = CP_EMPHASEL_Lov.NONE.Key;

                // The repeater also sets CP_ENHCPRVCYIT to the NONE key of its list, alongside the
                // emphasis level.
                cpRecord.GetFieldNotNull<IRefField>("CP_ENHCPRVCYIT").Value
                    = CP_ENHCPRVCYIT_Lov.NONE.Key;
            }

            FixDefaultDigitalConventionalPersonalityReference(cpRecord);
        }
    }
}
