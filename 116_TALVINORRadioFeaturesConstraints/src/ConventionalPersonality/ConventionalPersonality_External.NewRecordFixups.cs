/*
 * Supplies constraint callbacks for conventional personality (channel) records: delete prechecks,
 * validity, visibility, editability and maximum-length rules, filtering of allowed reference set
 * types, and fixups that run after new channel records or a new channel set are created. Every
 * public method carries a HostNode attribute naming the constraint kind and its target, and reads
 * shared top-level record sets (VirtualRadioModel, VirtualRadioOptions, Zone, GeneralSettings,
 * Radios) through the node it is given, usually from their first record. The per-record fixups
 * return early unless the record was self-created, then call a private helper that points a
 * digital channel's references at the first record of the contact, receive group and signaling
 * sets. The Paradise Light set fixup rebuilds the whole channel set for one device variant,
 * assigns frequencies and aliases, and links each channel into a zone.
 */
using System.Collections.Generic;
using System.Linq;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;
using System;
using CommonUtility;
using RFResourceRepository;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Globalization;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality
{
    public static partial class ConventionalPersonality_External
    {
        #region Precheck

        /// <summary>
        /// CBChannel Precheck
        /// </summary>
        [HostNode("DelPrecheck", "RecSet")]
        [ReferSet("ConventionalPersonality"), ReferSet("Zone")]
        [ProductCPVersion(Product = ProductFamily.LTRadio)]
        public static bool CBChannel_DelPrecheck(INode node, IRecord delRecord)
        {
            // A delete is blocked only when the record is a CB channel and a CB zone exists; the
            // Zone set is not read for other records.
            IListField field = delRecord.GetField("CP_CBCHANNEL") as IListField;
            // Only records whose CP_CBCHANNEL value equals the CB channel key go on to the zone
            // check; any other record may be deleted.
            bool check = field.Value == CP_CBCHANNEL_Lov.CBCHANNEL.Key;
            if (!check)
                return true;

            IRecSet zoneSet = delRecord.GetRecSetOfTopLevel("Zone");
            // Returns false at the first CB-type zone, so while any CB zone exists no CB channel
            // can be deleted; with an empty Zone set the loop does nothing and deletion is
            // allowed.
            foreach (IRecord zoneRec in zoneSet)
            {
                IListField zoneTypeField = zoneRec.GetField("ZP_ZONETYPE") as IListField;
                if (zoneTypeField.Value == ZP_ZONETYPE_Lov.CBZONE.Key)
                    return false;
            }

            return true;
        }

        #region Valid

        /// <summary>
        /// CBChannel Valid
        /// </summary>
        [HostNode("Valid", "Record")]
        [ReferSet("ConventionalPersonality"), ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.LTRadio)]
        public static bool CBChannel_Valid(INode node)
        {
            // The error code is fixed up front and is only sent on the failing branch below.
            CPSErrorCodes invalidErrCode = CPSErrorCodes.PARALLEL_TIER1_CBSELECT_ERROR;
            IRecord cpRecord = node as IRecord;
            IField field = cpRecord.GetField("CP_CBCHANNEL");
            IListField listField = field as IListField;
            // Non-CB channels are always valid; a CB channel is valid only on an EMEA-region model
            // whose sub-model supports CB zones.
            bool check = listField.Value == CP_CBCHANNEL_Lov.CBCHANNEL.Key;
            if (check)
            {
                IRecSet virtualRadioModelSet = node.GetRecSetOfTopLevel("VirtualRadioModel");
                // Reads the first VirtualRadioModel record, so that set must hold at least one
                // record whenever the channel is CB.
                IRecord virtualRadioModelRecord = virtualRadioModelSet[0];
                string region = DeviceRelatedUtil.GetRegion(virtualRadioModelRecord);
                if ((region == RS_RGNID_Lov.EMEA.Key) &&
                    (DeviceRelatedUtil.IsSubModelCBZone(virtualRadioModelRecord)))
                {
                    return true;
                }
                else
                {
                    // The error is raised on the node before returning false, so the caller gets
                    // both the failure and its code.
                    node.SendInvalidError(invalidErrCode);
                    return false;
                }
            }
            return true;
        }

        #endregion Valid

        #region Visible

        /// <summary>
        /// CBChannel Visible
        /// </summary>
        [HostNode("Visible", "Record")]
        [ReferSet("ConventionalPersonality"), ReferSet("VirtualRadioModel"), ReferSet("VirtualRadioOptions")]
        [ProductCPVersion(Product = ProductFamily.LTRadio)]
        public static bool CBChannel_Visible(INode node)
        {
            IRecord cpRecord = node as IRecord;
            IField field = cpRecord.GetField("CP_CBCHANNEL");
            IListField listField = field as IListField;
            // Non-CB channels are always visible, and the model and option lookups below run only
            // for CB channels.
            bool check = listField.Value == CP_CBCHANNEL_Lov.CBCHANNEL.Key;
            if (check)
            {
                IRecSet virtualRadioModelSet = node.GetRecSetOfTopLevel("VirtualRadioModel");
                IRecord virtualRadioModelRecord = virtualRadioModelSet[0];

                string region = DeviceRelatedUtil.GetRegion(virtualRadioModelRecord);
                IRecSet optionrecordset = node.GetRecSetOfTopLevel("VirtualRadioOptions");
                // The option record is read even for non-EMEA regions, so VirtualRadioOptions
                // needs a first record whenever the channel is CB.
                IRecord optionRecord = optionrecordset[0];
                IField options_cfs_cbfrequency_field = optionRecord.GetField("OPTIONS_CFS_CBFREQUENCY");
                IBoolField options_cfs_cbfrequency_boolfield = options_cfs_cbfrequency_field as IBoolField;
                // Hidden in one case only: EMEA region, a CB-zone sub-model and
                // OPTIONS_CFS_CBFREQUENCY false; for example a CB channel on a non-EMEA model
                // stays visible whatever the option says.
                if (region == RS_RGNID_Lov.EMEA.Key)
                {
                    if (DeviceRelatedUtil.IsSubModelCBZone(virtualRadioModelRecord))
                    {
                        //for EMEA device, if option does not support CB freq band then no CB channel can appear.
                        if (!options_cfs_cbfrequency_boolfield.Value)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        #endregion Visible
        #endregion Precheck

        /// <summary>
        ///  Scan/RoamList	CP_SCNROAMLISTIT
        ///  RoamList should be removed if Analog Conventional or SELECT5
        ///  RoamList should be removed if the IP site connect option is not supported.
        /// </summary>
        /// <param name="self"></param>
        [HostNode("RefeSetTypeList", "CP_SCNROAMLISTIT")]
        [ReferSet("VirtualRadioModel"), ReferSet("VirtualRadioOptions", Optional = true)]
        [ProductCPVersion(Product = ProductFamily.ParadiseLight)]
        public static IList<string> ReferSetTypeList_ParLgt_Scan_RoamList(INode self)
        {
            // Starts from a copy of the field's original allowed set types and only removes
            // entries, so each return is a subset of that original list.
            List<string> available = new List<string>();
            try
            {
                available.AddRange((self as IRefField).AvaiRefSetTypeLstOriginal);

                // Analog conventional and SELECT5 personalities lose RoamList without the options
                // being consulted.
                IListField PersonTypeField = self.GetSibling("CP_PERSTYPE") as IListField;
                if (PersonTypeField.Value == CP_PERSTYPE_Lov.ANLGCONV.Key ||
                    PersonTypeField.Value == CP_PERSTYPE_Lov.SELECT5.Key)
                {
                    available.Remove("RoamList");
                    return available;
                }

                IRecSet vOptionsSet = self.GetRecSetOfTopLevel("VirtualRadioOptions");
                // VirtualRadioOptions is declared optional, so a null or empty set is handled the
                // same as the IP site connect option being off.
                if (vOptionsSet == null || vOptionsSet.TotalNum == 0)
                {
                    available.Remove("RoamList");
                    return available;
                }
                IRecord vOptionsRecord = vOptionsSet[0];
                IField optionField = vOptionsRecord.GetField("OPTIONS_CFS_IPSITECON");
                IBoolField roamsupportfield = optionField as IBoolField;
                // A missing or non-boolean OPTIONS_CFS_IPSITECON field also removes RoamList; only
                // an explicit true keeps it in the list.
                if (roamsupportfield == null || !roamsupportfield.Value)
                {
                    available.Remove("RoamList");
                    return available;
                }
            }
            catch (Exception)
            {
            }

            return available;
        }
        /// <summary>
        /// CP_TXSIGSYSIT,CP_RXSIGSYSIT
        /// </summary>
        /// <param name="self"></param>
        [HostNode("RefeSetTypeList", "CP_TXSIGSYSIT")]
        [HostNode("RefeSetTypeList", "CP_RXSIGSYSIT")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.ParadiseLight)]
        public static IList<string> ReferSetTypeList_ParLgt_SignalingSystem(INode self)
        {
            bool isConventionalAnalog = false;
            // isConventionalAnalog is set for any of the six Bermuda variants tested below, and it
            // is only used for analog personalities.
            IRecord virtualRadioModelRecord = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];

            if (DeviceRelatedUtil.IsBermuda(virtualRadioModelRecord) || DeviceRelatedUtil.IsBermudaLK(virtualRadioModelRecord) || DeviceRelatedUtil.IsBermudaP(virtualRadioModelRecord)
                || DeviceRelatedUtil.IsBermudaRefresh(virtualRadioModelRecord) || DeviceRelatedUtil.IsBermudaLKRefresh(virtualRadioModelRecord) || DeviceRelatedUtil.IsBermudaPRefresh(virtualRadioModelRecord))
            {
                isConventionalAnalog = true;
            }

            List<string> available = new List<string>();
            // The list is a copy of the field's original set types; the branches below only remove
            // entries from it.
            available.AddRange((self as IRefField).AvaiRefSetTypeLstOriginal);

            bool persTypeAnalog = false;

            IListField PersonTypeField = self.GetSibling("CP_PERSTYPE") as IListField;
            if (PersonTypeField.Value == CP_PERSTYPE_Lov.ANLGCONV.Key)
            {
                persTypeAnalog = true;
            }
                       
            //|CODEPLUGDB-355|- CodePlug_API_Spec_P_PARADISE_LIGHT_Draft3p0-20170928
            if (persTypeAnalog)
            {
                // Analog personalities drop SignalingSystems and, on Bermuda variants, also
                // QuikCallIISystems; for example an analog channel on any other model keeps both
                // MDCSystems and QuikCallIISystems.
                available.Remove("SignalingSystems");
                if (isConventionalAnalog)
                {
                    available.Remove("QuikCallIISystems");
                    return available;
                }
            }
            else
            {
                // Non-analog personalities keep SignalingSystems and lose MDCSystems and
                // QuikCallIISystems on every model.
                available.Remove("MDCSystems");
                available.Remove("QuikCallIISystems");
            }

            return available;
        }

        /// <summary>
        /// For WAVE products, adjusts a newly created channel: a 6.25 digital conventional one gets
        /// its emphasis set to NONE, then default references are filled.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.WAVE)]
        [HostNode("NewFixupTopRecordExtension", "RecSet")]
        [ReferSet("PCRContacts"), ReferSet("DigitalRXGroupList"), ReferSet("SignalingSystems")]
        public static void ConNewRecordExtension_Matrix(IRecSet recSet, IRecord cpRecord)
        {
            // Fixups apply only to records created directly as themselves; records created through
            // any other relationship are left untouched.
            if (cpRecord.CreateRel != CreateRelationship.SelfCreated)
                return;

            // PMR requirement: digi-g
            IListField persTypeField = cpRecord.GetField("CP_PERSTYPE") as IListField;
            if (persTypeField.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                var emphasis = (IListField)cpRecord.GetField("CP_EMPHASEL");
                emphasis.Value = CP_EMPHASEL_Lov.NONE.Key;
            }

            // The helper checks the personality type again, so non-digital records come back
            // unchanged.
            FixDefaultDigitalConventionalPersonalityReference(recSet, cpRecord);
        }
        /// <summary>
        /// For WAVE5000 the fixup matches the WAVE version and additionally sets CP_ENHCPRVCYIT for
        /// 6.25 digital conventional channels.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.WAVE5000)]
        [HostNode("NewFixupTopRecordExtension", "RecSet")]
        [ReferSet("SignalingSystems")]
        public static void ConNewRecordExtension_MatrixRepeater(IRecSet recSet, IRecord cpRecord)
        {
            if (cpRecord.CreateRel != CreateRelationship.SelfCreated)
                return;

            // PMR requirement: digi-g
            IListField persTypeField = cpRecord.GetField("CP_PERSTYPE") as IListField;
            if (persTypeField.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                var emphasis = (IListField)cpRecord.GetField("CP_EMPHASEL");
                emphasis.Value = CP_EMPHASEL_Lov.NONE.Key;
                
                // CP_ENHCPRVCYIT is a reference field, yet it is assigned the NONE key of its list
                // of values.
                var hangTimer = (IRefField)cpRecord.GetField("CP_ENHCPRVCYIT");
                hangTimer.Value = CP_ENHCPRVCYIT_Lov.NONE.Key;
            }

            FixDefaultDigitalConventionalPersonalityReference(recSet, cpRecord);
        }
        /// <summary>
        /// Constraint method for extension of NewFixupTopRecordExtension 
        /// for action call  New Record Extension
        /// for product of Paradise
        /// </summary>
        /// <param name="recSet">the record set </param> 
        /// <param name="cpRecord">the CP record </param>
        [ProductCPVersion(Product = ProductFamily.LTRadio | ProductFamily.ParadiseLight)]
        [HostNode("NewFixupTopRecordExtension", "RecSet")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("PCRContacts")]
        [ReferSet("DigitalRXGroupList")]
        [ReferSet("SignalingSystems")]
        [ReferSet("VirtualRadioModel")]
        public static void ConNewRecordExtension_Paradise(IRecSet recSet, IRecord cpRecord)
        {
            // Only self-created records get the default references; the helper further limits this
            // to 6.25 digital conventional channels.
            if (cpRecord.CreateRel != CreateRelationship.SelfCreated)
                return;

            FixDefaultDigitalConventionalPersonalityReference(recSet, cpRecord);
        }

        /// <summary>
        /// build default CP for Paradise_Light Tonga-AS
        /// </summary>
        /// <param name="recSet"></param>
        [ProductCPVersion(Product = ProductFamily.ParadiseLight)]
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
            // The whole rebuild runs only for a UHF Tonga model in the AS region that is not the
            // Indonesia variant; any other model leaves the new set as created.
            IRecSet virtualRadioModelRecordSet = recSet.GetRecSetOfTopLevel("VirtualRadioModel");
            string region = DeviceRelatedUtil.GetRegion(virtualRadioModelRecordSet[0]);
            if (DeviceRelatedUtil.IsTonga(virtualRadioModelRecordSet[0])
                                && (DeviceRelatedUtil.IsUHF(virtualRadioModelRecordSet[0])
                                && region == RS_RGNID_Lov.AS.Key && region == RS_RGNID_Lov.AS.Key
                                && !DeviceRelatedUtil.IsTongaASIndonesia(virtualRadioModelRecordSet[0])))
            {
                IRecSet conventionRecordSet = recSet;

                // Records are deleted in construct mode with arguments (1, 1) before the count is
                // taken, so delta is computed from the trimmed set.
                conventionRecordSet.DelRecordsInConstructMode(1, 1);
                // delta is how many records are needed to reach 124; for example with 1 record
                // left, 123 are appended, and with 124 or more delta is zero or negative and the
                // loop appends nothing.
                int delta = 124 - conventionRecordSet.TotalNum;

                var inputData = new KeyValuePair<string, Object>("CP_PERSTYPE", CP_PERSTYPE_Lov.DGTLCONV6PT25.Key);
                // Appending is checked once with the 6.25 digital conventional input; if refused,
                // nothing is added and the later loops use the existing count.
                if (conventionRecordSet.CanAppendRecordWithInput(inputData))
                {
                    for (int i = 0; i < delta; i++)
                    {
                        IList<KeyValuePair<string, object>> inputData2 = new List<KeyValuePair<string, object>>();
                        inputData2.Add(inputData);
                        // Each appended record receives only CP_PERSTYPE as input data and no
                        // child sets.
                        conventionRecordSet.AppendRecordWoChildSetAndInputData(inputData2);
                    }
                }

                // Copies every CPS reference field value from record 0 to record 1 by field name,
                // so the set must hold at least two records here.
                foreach (var childNode in conventionRecordSet[1].Children)
                {
                    if (childNode is IRefField && !(childNode as IField).IsNonCPSField)
                    {
                        var srcField = conventionRecordSet[0].GetField(childNode.Name) as IRefField;
                        (childNode as IRefField).Value = srcField.Value;
                    }
                }

                // Assigns ascending frequencies from 423.1875 in 0.0125 steps, RX equal to TX; for
                // example index 0 gets 423.1875, index 1 gets 423.2 and index 123 gets 424.725.
                for (int i = 0; i < conventionRecordSet.TotalNum; i++)
                {
                    IDecimalField field = conventionRecordSet[i].GetField("CP_TXFREQ") as IDecimalField;
                    IDecimalField rxField = conventionRecordSet[i].GetField("CP_RXFREQ") as IDecimalField;
                    double startTxFreq = 423.1875;
                    double txStep = 12.5 / 1000d;
                    double txValue = ((i * txStep) + startTxFreq);
                    // Convert.ToDecimal on a double keeps at most 15 significant digits, so tiny
                    // binary errors from the multiplication do not reach the field.
                    field.Value = Convert.ToDecimal(txValue);

                    double rxValue = ((i * txStep) + startTxFreq);
                    rxField.Value = Convert.ToDecimal(rxValue);

                    IStrField aliasField = conventionRecordSet[i].GetField("CP_CNVPERSALIAS") as IStrField;
                    // The alias is "CH" plus the 1-based index zero-padded to three digits with
                    // invariant formatting; for example index 0 becomes CH001 and index 123
                    // becomes CH124.
                    var sIndex = Convert.ToString(i + 1, NumberFormatInfo.InvariantInfo).PadLeft(3, '0');  // formate as: 001,002,...256
                    aliasField.Value = "CH" + sIndex;
                }

                IRecSet zoneSet = conventionRecordSet.GetRecSetOfTopLevel("Zone");
                IRecord chZone = null;

                // Each non-pool zone overwrites chZone, so the last one in set order receives the
                // channel links; if every zone is a channel pool nothing is linked.
                foreach (IRecord zoneRecord in zoneSet)
                {
                    if (!FieldValueRelatedUtil.IsZoneAChannelPool(zoneRecord))
                        chZone = zoneRecord;
                }
                if (chZone != null)
                {
                    IRecSet zoneItemSet = chZone.GetRecSetFromSelf("ZoneItems");

                    // Tops up the zone's item set to 124 entries the same way, appending with
                    // child sets only if the set allows that many.
                    delta = 124 - zoneItemSet.TotalNum;
                    if (zoneItemSet.CanAppendRecords(delta))
                    {
                        zoneItemSet.AppendRecordsWiChildSet(delta);
                    }

                    // Links zone item i to channel i by UUID, so the zone needs at least as many
                    // items as there are channel records.
                    for (int i = 0; i < conventionRecordSet.TotalNum; i++)
                    {
                        IRefField valueField = zoneItemSet[i].GetField("ZP_PERSIT") as IRefField;

                        valueField.Value = conventionRecordSet[i].UUID;
                    }
                }
            }
        }

        /// <summary>
        /// Helper method to set any default reference on CP.
        /// </summary>
        /// <param name="recSet"></param>
        /// <param name="cpRecord"></param>
        private static void FixDefaultDigitalConventionalPersonalityReference(IRecSet recSet, IRecord cpRecord)
        {
            // Only the 6.25 digital conventional personality gets defaults; any other type returns
            // with no change.
            IListField persTypeField = cpRecord.GetField("CP_PERSTYPE") as IListField;
            if (persTypeField.Value != CP_PERSTYPE_Lov.DGTLCONV6PT25.Key )
                return;

            // Each UUID is null when its top-level set is missing or empty, and the matching
            // reference is then left as it was.
            string pcrPersonRecordUUID = GetFirstTopSetRecordUUID(cpRecord, "PCRContacts");
            string digtRXPersonRecordUUID = GetFirstTopSetRecordUUID(cpRecord, "DigitalRXGroupList");
            string signalingSystemUUID1 = GetFirstTopSetRecordUUID(cpRecord, "SignalingSystems");

            if (!string.IsNullOrEmpty(pcrPersonRecordUUID))
            {
                var scanField = cpRecord.GetField("CP_UKPPERS") as IRefField;
                scanField.Value = pcrPersonRecordUUID;
            }
            if (!string.IsNullOrEmpty(digtRXPersonRecordUUID))
            {
                var talkgroupRXField = cpRecord.GetField("CP_TGLISTIT") as IRefField;
                talkgroupRXField.Value = digtRXPersonRecordUUID;             
            }
            // The same first signaling system is written to both the TX and RX signaling system
            // references.
            if (!string.IsNullOrEmpty(signalingSystemUUID1))
            {
                var scanField = cpRecord.GetField("CP_TXSIGSYSIT") as IRefField;
                scanField.Value = signalingSystemUUID1;             
                var roamField = cpRecord.GetField("CP_RXSIGSYSIT") as IRefField;
                roamField.Value = signalingSystemUUID1;
            }
        }

        /// <summary>
        /// Returns the UUID of the first record in the named embedded set of the first record of a
        /// top-level set, or null if either set is missing or empty.
        /// </summary>
        private static string GetFirstEmbeddedListRecordUUID(INode node, string topSet, string embeddedSet)
        {
            IRecSet topSetRecords = node.GetRecSetOfTopLevel(topSet);
            if (topSetRecords != null && topSetRecords.TotalNum > 0)
            {
                IRecSet embeddedSetRecords = topSetRecords[0].GetRecSetFromSelf(embeddedSet);
                if (embeddedSetRecords != null && embeddedSetRecords.TotalNum > 0)
                {
                    return embeddedSetRecords[0].UUID;
                }
            }
            return null;
        }

        private static string GetFirstTopSetRecordUUID(INode node, string topSet)
        {
            // The null and empty guard makes a missing set and an empty set both yield null, which
            // callers test with IsNullOrEmpty.
            IRecSet topSetRecords = node.GetRecSetOfTopLevel(topSet);
            if (topSetRecords != null && topSetRecords.TotalNum > 0)
            {
                return topSetRecords[0].UUID;
            }
            return null;
        }

        #region CP_DIGITALORANALOGBSI
        /// <summary>
        /// Constraint for CP_DIGITALORANALOGBSI list set whether editable or not.
        /// </summary>
        /// <param name="field">CP_DIGITALORANALOGBSI list</param>
        /// <returns>CP_DIGITALORANALOGBSI list set whether editable or not.</returns>

        [HostNode("Editable", "CP_DIGITALORANALOGBSI")]
        [ReferSet("DMR3Channels")]
        public static bool CP_DIGITALORANALOGBSI_DMR3_edit(INode field)
        {
            IListField cpDigitalorAnalogBSIList = field.GetSibling<IListField>(CPFields.CP_DIGITALORANALOGBSI);
            // Only DMR3 trunking channels are examined; any other personality type leaves the list
            // editable and its value unchanged.
            if (isChannelTypeDMR3Trunking(field))
            {
                IRefField setRef = (field.GetSibling<IRefField>(CPFields.CP_DMR3Channels));

                //if ccCapable field of referred DMR3 channel is true, then reassign the value of DigitalOrAnalogBSI and return false so that constraint list value is not compulsory/
                IRecord dmr3ChanRec = setRef.SelRecord;
                // With no selected DMR3 channel record, or one not marked CC capable, the list
                // stays editable and keeps its value.
                if (dmr3ChanRec != null)
                {
                    if (dmr3ChanRec.GetField<IBoolField>(DMR3Channels.DMR3CHAN_CCCAPABLE).Value)
                    {
                        var modeOfOperation = dmr3ChanRec.GetField<IListField>(DMR3Channels.DMR3CHAN_MODEOFOPERATION);
                        // A dedicated mode of operation maps to DIGITALBSI and any other mode to
                        // ANALOGBSI, with DIGITALBSI used when there is no mode field; the value
                        // is written inside this editability check and false locks it against user
                        // change.
                        if (modeOfOperation != null)
                            cpDigitalorAnalogBSIList.Value = (modeOfOperation.Value.Equals(DMR3CHAN_MODEOFOPERATION_Lov.DEDICATED.Key)) ? CP_DIGITALORANALOGBSI_Lov.DIGITALBSI.Key : CP_DIGITALORANALOGBSI_Lov.ANALOGBSI.Key;
                        else
                            cpDigitalorAnalogBSIList.Value = CP_DIGITALORANALOGBSI_Lov.DIGITALBSI.Key;
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// This method checks whether channel type is DMR3 trunking or not.
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        private static bool isChannelTypeDMR3Trunking(INode field)
        {
            // Compares the sibling CP_PERSTYPE value of the given node with the DMR3 trunking key.
            return field.GetSibling<IListField>(CPFields.CP_PERSTYPE).Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key;
        }
        #endregion

        #region ERS_EMERALDSITEIDENTIFICATION
        /// <summary>
        /// Constraint to limit max chars according to selected network model of DMR3 system for ERS_EMERALDSITEIDENTIFICATION field. Editable property constraints on behalf of max constraint applies for the widgetgeneration of site-preview in GUI.
        /// </summary>
        /// <param name="self">Instance of string field</param>
        /// <returns>Maximum chars allowed for ERSEmeraldSiteIDentification</returns>
        [HostNode("Max", "ERS_EMERALDSITEIDENTIFICATION")]
        [ReferSet("DMR3Systems")]
        public static int ERS_EMERALDSITEIDENTIFICATION_Max(INode self)
        {
            IListField cpPerstypeList = self.GetSibling(CPFields.CP_PERSTYPE) as IListField;
            IRefField cpDMR3SystemRef = self.GetSibling(CPFields.CP_DMR3SYSTEM) as IRefField;
            // The limit depends on the network model only for DMR3 trunking channels with a
            // selected DMR3 system; otherwise it is 40.
            if (cpPerstypeList.Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key && cpDMR3SystemRef.SelRecord != null)
            {
                IListField networkModelList = cpDMR3SystemRef.SelRecord.GetChild(DMR3Systems.DMR3SYS_NETWORKMODEL) as IListField;
                // TINY gives 7 characters, SMALL gives 31, and any other network model keeps the
                // 40 default.
                int defaultMaxValue = 40;
                if (networkModelList.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
                    defaultMaxValue = 7;
                else if (networkModelList.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
                    defaultMaxValue = 31;

                return defaultMaxValue;
            }
            return 40;
        }
        #endregion

        #region TextMessage_Par_Visible
        /// <summary>
        /// Constraint Visible for TextMessage for Paradise and Tahiti_Plus. 
        /// </summary>
        /// <param name="self">Instance of CP_TEXTMESSAGETYPE IListField.</param>
        /// <returns>Constraint Visibility of TextMessage for Tahiti_Plus and Paradise.</returns>
        [ProductCPVersion(Product = ProductFamily.LTRadio)]
        [HostNode("Editable", "CP_TEXTMESSAGETYPE")]
        [HostNode("Visible", "CP_TEXTMESSAGETYPE")]
        [HostNode("Applicable", "CP_TEXTMESSAGETYPE")]
        [ReferSet("Radios"), ReferSet("VirtualRadioModel")]
        public static bool TextMessage_Par_Visible(INode self)
        {
            IRecSet virtualRadioModelRecordSet = self.GetRecSetOfTopLevel("VirtualRadioModel");
            IRecord virtualRadioModelRecord = virtualRadioModelRecordSet[0];

            bool isTierA = DeviceRelatedUtil.IsParadiseTierA(virtualRadioModelRecord);
            // True at once when the model is neither Tahiti Plus nor Paradise tier A; only for
            // those models is the first Radios record read, and its text message capability
            // decides the result, so a Tahiti Plus radio without that capability gets false.
            return !(DeviceRelatedUtil.IsTahitiPlus(virtualRadioModelRecord) || isTierA) || DeviceRelatedUtil.GetTextMsgCapable(self.GetRecSetOfTopLevel("Radios")[0]);
        }
        #endregion
        #region ChannelNameValid
       
        /// <summary>
        /// Constraint method for channel name valid
        /// </summary>
        /// <param name="self"> The field which have constraint</param>
        /// <returns>return true if overal rule is not broken</returns>
        [HostNode("Valid", "CP_CNVPERSALIAS")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.ParadiseLight)]
        public static bool ChannelNameValid(INode self)
        {
            IRecSet virtualRadioModelRecordSet = self.GetRecSetOfTopLevel("VirtualRadioModel");
            IRecord virtualRadioModelRecord = virtualRadioModelRecordSet[0];
            // Only Tonga and Tonga P models check the alias; any other model accepts every value
            // here.
            if ((DeviceRelatedUtil.IsTonga(virtualRadioModelRecord) || DeviceRelatedUtil.IsTongaP(virtualRadioModelRecord))
                && !DeviceRelatedUtil.IsTongaAliasValid((self as IStrField).Value))
            {
                // The error code is sent before returning false so the caller knows why the alias
                // failed.
                self.SendInvalidError(CPSErrorCodes.UsbConfigFileExceptionPermission);
                return false;
            }
            return true;
        }
	#endregion ChannelNameValid 
     #region ChannelInhibit
        /// <summary>
        /// Constraint method for channel inhibit 
        /// </summary>
        /// <param name="self"> The field which have constraint</param>
        /// <returns>return chanel inhibit visible for analog conventional and digital conventional if product is Belize Fk,Malta,Bali and Tahiti-Plus,visible for analog and digital conventional if product is Bermuda or Tonga</returns>
        [HostNode("Visible", "CP_CNIHBTSLTN")]
        [ReferSet("VirtualRadioModel")]

        public static bool ChannelInhibit_Visible(INode self)
        {
            IRecSet virtualRadioModelRecordSet = self.GetRecSetOfTopLevel("VirtualRadioModel");
            IRecord virtualRadioModelRecord = virtualRadioModelRecordSet[0];
            // The channel type is read from the parent record of this field rather than from the
            // field itself.
            string chnType = FieldValueRelatedUtil.GetChannelType(self.Parent);
            // First model group: Belize FK, Malta, Bali, Tahiti Plus, Tahiti and Belize LK.
            if (DeviceRelatedUtil.IsBelizeFK(virtualRadioModelRecord) || DeviceRelatedUtil.IsMalta(virtualRadioModelRecord)
                || DeviceRelatedUtil.IsBali(virtualRadioModelRecord) || DeviceRelatedUtil.IsTahitiPlus(virtualRadioModelRecord)
				|| DeviceRelatedUtil.IsTahiti(virtualRadioModelRecord) || DeviceRelatedUtil.IsBelizeLK(virtualRadioModelRecord))
            {
                // For that group five types show the inhibit setting: analog, 6.25 digital, the
                // two Capacity Plus conventional types and SELECT5; any other type hides it.
                if (chnType == CP_PERSTYPE_Lov.ANLGCONV.Key || chnType == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key
                    || chnType == CP_PERSTYPE_Lov.CAPPLUSSYSCONV.Key || chnType == CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.Key || chnType == CP_PERSTYPE_Lov.SELECT5.Key)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (DeviceRelatedUtil.IsBermuda(virtualRadioModelRecord) || DeviceRelatedUtil.IsBermudaLK(virtualRadioModelRecord) || DeviceRelatedUtil.IsBermudaRefresh(virtualRadioModelRecord) || DeviceRelatedUtil.IsBermudaLKRefresh(virtualRadioModelRecord) || DeviceRelatedUtil.IsTonga(virtualRadioModelRecord))
            {
                // On the listed Bermuda variants and Tonga only analog and 6.25 digital
                // conventional channels show it.
                if (chnType == CP_PERSTYPE_Lov.ANLGCONV.Key || chnType == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            // Any model outside both groups hides the setting.
            return false;

        }
         
     #endregion ChannelInhibit 
        #region SFR-Voting
        /// <summary>
        /// Constraint for disabling all settings if base powerup mode is SFR.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", "CP_SFRENABLE")]
        [HostNode("Editable", "CP_SFRINBOUNDCOLORCODE")]
        [HostNode("Editable", "CP_SFROUTBOUNDCOLORCODE")]
        [ProductCPVersion(Product = ProductFamily.Espree)]
        [ReferSet("GeneralSettings")]
        public static bool SfrMode_ParRep_Editable(INode self)
        {
            // The three SFR fields are editable only while the first GeneralSettings record's
            // voting mode is normal repeater.
            IListField baseVotingModeList = (self.GetRecSetOfTopLevel("GeneralSettings")[0].GetField("BR_VOTINGMODE") as IListField);
            if (baseVotingModeList.Value != BR_VOTINGMODE_Lov.NORMAL_REPEATER.Key)
            {
                return false;
            }
            return true;

        }
        /// <summary>
        /// Constraint for sfrEnable and votingMode
        /// If base powerup mode is Normal Repeater then User cannot change sfrEnable to anything apart from Disabled
        /// </summary>
        /// <param name="self">sfrEnable List </param> 
        /// /// <param name="value">value of sfrEnable list </param>
        /// <returns>valid rule if base powerup mode is SFR then disabled can only be selected</returns>
        [HostNode("Valid_ItemValue", "CP_SFRENABLE")]
        [ProductCPVersion(Product = ProductFamily.Espree)]
        [ReferSet("GeneralSettings")]
        public static bool SfrMode_ParRep_Valid(INode self, string value)
        {

            IListField baseVotingModeList = (self.GetRecSetOfTopLevel("GeneralSettings")[0].GetField("BR_VOTINGMODE") as IListField);
            // When voting mode is not normal repeater, only SFR_DISABLED passes; in normal
            // repeater mode every value is accepted.
            if (baseVotingModeList.Value != BR_VOTINGMODE_Lov.NORMAL_REPEATER.Key && !value.Equals(CP_SFRENABLE_Lov.SFR_DISABLED.Key))
            {
                self.SendInvalidError(CPSErrorCodes.SfrVotingModeError);
                return false;
            }
            return true;
        }
        #endregion

        #region OTARMode

        /// <summary>
        /// Constraints to check if the option package contains the necessary option to indicate the device is capable of using OTAR encryption.
        /// </summary>
        /// <param name="self"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [HostNode("Valid_ItemValue", MultiSiteConventionalFieldNames.CP_OTARMODE)]
        [ProductCPVersion(Product = ProductFamily.LTRadio, Version = "09.02.00")]
        [ReferSet("Security"), ReferSet("Radios"), ReferSet("VirtualRadioOptions")]
        public static bool OTARMode_ValidItem(INode self, string value)
        {
            // OTAR mode is judged from the sibling CP_AESPRVCYIT reference rather than from the
            // options record.
            IRefField esphField = self.GetSibling(MultiSiteConventionalFieldNames.CP_AESPRVCYIT) as IRefField;

            //Support OTAR encryption is determined by corresponding encryption mode is applicable.
            if (esphField.MVOApplicable && !esphField.IsValuePrepend && value != CP_OTARMODE_Lov.DISABLED.Key)
            {
                // A non-disabled OTAR mode fails when the AES privacy reference is applicable and
                // not flagged as value-prepend; DISABLED always passes.
                self.SendInvalidError(CPSErrorCodes.OutBoundOTARMoreError);
                return false;
            }
            return true;
        }

        #endregion OTARMode
    }
}
