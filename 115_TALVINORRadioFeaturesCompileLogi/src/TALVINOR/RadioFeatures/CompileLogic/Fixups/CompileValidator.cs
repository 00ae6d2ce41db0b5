/*
 * Checks a radio configuration document for errors before it is compiled. Each public method is
 * one independent check, and its OperationLogic attributes tie it to product families and, for
 * some, a version string. A check reads top-level record sets and fields from the document. It
 * reports problems through sender.SendMessage at Error level, attached to the record set, record
 * or field at fault. Private helpers validate the key records of a single security record and
 * share a rule: a set or field is skipped when hidden, unless the service operates on invisible
 * data. Apart from ValidateIpSettings, which throws when given a bad field-name array, problems
 * are reported as messages rather than exceptions.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using BL.PackageProcessor.PCR;
using CommonUtility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System;
using System.Configuration;
using System.Globalization;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.Fixups
{
    /// <summary>
    /// The class-level attribute marks this static class as a holder of operation logic; the
    /// method-level attributes say which validation runs for which product family.
    /// </summary>
    [OperationLogic]
    public static class CompileValidator
    {
        /// <summary>
        /// Validate ChannelPool Zone required.
        /// </summary>
        [OperationLogic(OperationLogicType.Validate, true, ProductFamily.Solstice | ProductFamily.Capacity | ProductFamily.Astro25 | ProductFamily.Dimetra)]
        public static void ChannelPool_validate(IBLDocument doc, IFixupService sender)
        {
            // One channel pool zone anywhere in the Zone set satisfies the check, so the loop
            // stops at the first match. An empty Zone set leaves the flag false and produces the
            // error.
            bool hasChannelPoolZone = false;
            IRecSet zoneSet = doc.Root.GetRecSetOfTopLevel("Zone");
            foreach (IRecord rec in zoneSet)
            {
                string zoneType = rec.GetFieldNotNull<IListField>("ZP_ZONETYPE").Value;
                if (zoneType == ZP_ZONETYPE_Lov.CHANNELPOOL.Key)
                {
                    hasChannelPoolZone = true;
                    break;
                }
            }
    
            if (!hasChannelPoolZone)
            {
                // The error is attached to the whole Zone set rather than to one record, since no
                // single zone is at fault.
                sender.SendMessage(zoneSet, MessageLevel.Error, (CPSErrorCodes)CommonErrorCode.ChannelPoolNoSuchZone);
            }
        }

        /// <summary>
        /// Added to a Legacy radio: CB Zone required.
        /// </summary>
        [OperationLogic(OperationLogicType.Validate, true, ProductFamily.Astro25, "07.07.00")]
        [OperationLogic(OperationLogicType.Validate, true, ProductFamily.Solstice)]
        public static void CBZone_validate(IBLDocument doc, IFixupService sender)
        {
            //VM is not specified.
            IRecSet radios = doc.Root.GetRecSetOfTopLevel("VirtualRadioModel");
            // With no VirtualRadioModel record there is nothing to read the sub-model or region
            // from, so the check is skipped. Only the first record is consulted below.
            if (!radios.Any())
                return;

            if (!DeviceRelatedUtil.IsSubModelCBZone(radios[0]))
                return;

            // validate for EMEA only
            string regId = radios[0].GetFieldNotNull<IListField>("RS_RGNID").Value;
            // Radios outside the EMEA region pass without a CB zone.
            if (regId != RS_RGNID_Lov.EMEA.Key)
                return;

            bool hasCBZone = false;
            var zoneSet = doc.Root.GetRecSetOfTopLevel("Zone");
            foreach (var rec in zoneSet)
            {
                string zoneType = rec.GetFieldNotNull<IListField>("ZP_ZONETYPE").Value;
                if (zoneType == ZP_ZONETYPE_Lov.CBZONE.Key)
                {
                    hasCBZone = true;
                    break;
                }
            }
            
            // Example: an EMEA radio with a CB-zone sub-model whose zones are only normal and
            // channel pool ends with hasCBZone false and gets one error on the Zone set.
            if (!hasCBZone)
            {
                sender.SendMessage(zoneSet, MessageLevel.Error, (CPSErrorCodes)CommonErrorCode.RM_CBZoneNotFound);
            }
        }

        /// <summary>
        /// Normal Zone required.
        /// </summary>
        [OperationLogic(OperationLogicType.Validate, true, ProductFamily.Solstice | ProductFamily.Capacity | ProductFamily.PremiumRadioMenu | ProductFamily.Unified | ProductFamily.Astro25 | ProductFamily.Dimetra)]
        public static void NormalZone_validate(IBLDocument doc, IFixupService sender)
        {
            // Two separate conditions are tracked: at least one normal zone must exist, and at
            // least one normal zone must hold zone items. The loop only breaks once a normal zone
            // with items is found, so an empty first normal zone does not end the search.
            bool hasNormalZone = false;
            bool hasZoneItems = false;
            IRecSet zoneSet = doc.Root.GetRecSetOfTopLevel("Zone");
            foreach (var rec in zoneSet)
            {
                string zoneType = rec.GetFieldNotNull<IListField>("ZP_ZONETYPE").Value;
                if (zoneType == ZP_ZONETYPE_Lov.NORMAL.Key)
                {
                    hasNormalZone = true;
                    IRecSet ZoneItemSet = rec.GetChildNotNull<IRecSet>("ZoneItems");
                    if (ZoneItemSet != null && ZoneItemSet.Children.Any())
                    {
                        hasZoneItems = true;
                        break;
                    }
                }
            }

            // Example: zones [normal with no items, channel pool] give hasNormalZone true but
            // hasZoneItems false, so only the second error is sent. With no normal zone at all,
            // both errors are sent, because hasZoneItems can only become true inside a normal
            // zone.
            if (!hasNormalZone)
            {
                sender.SendMessage(zoneSet, MessageLevel.Error, (CPSErrorCodes)CommonErrorCode.NoNormalZoneError);
            }
            if (!hasZoneItems)
            {
                sender.SendMessage(zoneSet, MessageLevel.Error, (CPSErrorCodes)CommonErrorCode.NormalZoneHasNoZoneItemsError);
            }
        }

        /// <summary>
        /// Total voice file length cannot exceed All VF Max Length
        /// </summary>
        [OperationLogic(OperationLogicType.Validate, true, ProductFamily.Capacity | ProductFamily.Astro25)]
        public static void VAC_ALLVFMAXALEN_validate(IBLDocument doc, IFixupService sender)
        {
            // Only the first Radios and VoiceAnnouncement records are read. A null announcement
            // record skips the check.
            IRecord radioOptionsRec = doc.Root.GetRecSetOfTopLevel("Radios")[0];
            IRecord voiceAnnRec = doc.Root.GetRecSetOfTopLevel("VoiceAnnouncement")[0];

            if (voiceAnnRec != null)
            {
                IIntegerField radioVFMaxAleRef = radioOptionsRec.GetFieldNotNull<IIntegerField>("VAC_ALLVFMAXALEN");

                // Running total of per-file durations. Each duration is computed from the stored
                // file size by the shared utility, with 1 as its second argument.
                int files_duration = 0;
                IRecSet recSetVoiceList = voiceAnnRec.GetChild("VoiceAnnouncementListItems") as IRecSet;
                if (recSetVoiceList != null)
                {
                    foreach (IRecord recVoiceRec in recSetVoiceList)
                    {
                        int fileDurationMs = Utilities.CalculateMvaFilesDurantion(recVoiceRec.GetFieldNotNull<IIntegerField>("VAFileSize").Value, 1);
                        files_duration += fileDurationMs;
                    }

                    // The limit is multiplied by 1000 to compare it with the summed durations,
                    // which the code names in milliseconds. Example: a limit of 30 gives 30000;
                    // three files of 12000 each sum to 36000, so one error is attached to the
                    // list.
                    if (files_duration > (radioVFMaxAleRef.Value * 1000))
                    {
                        sender.SendMessage(recSetVoiceList, MessageLevel.Error, (CPSErrorCodes)CommonErrorCode.RM_VAC_ALLVFMAXALENMore_MNIS_ALLVFMAXALEN);
                    }  
                }
            }
        }

        /// <summary>
        /// SG/VF Max Length Cannot Exceed MNIS SG/VF Max Length 
        /// </summary>
        [OperationLogic(OperationLogicType.Validate, true, ProductFamily.Capacity | ProductFamily.Astro25)]
        public static void VAC_SGVFMAXALEN_validate(IBLDocument doc, IFixupService sender)
        {
            // Same record lookup as the total-length check, but here each file is compared on its
            // own against VAC_SGVFMAXALEN instead of being summed.
            IRecord radioOptionsRec = doc.Root.GetRecSetOfTopLevel("Radios")[0];
            IRecord voiceAnnRec = doc.Root.GetRecSetOfTopLevel("VoiceAnnouncement")[0]; 

            if (voiceAnnRec != null)
            {
                IIntegerField mnis_sgvfmaxaleRef = radioOptionsRec.GetFieldNotNull<IIntegerField>("VAC_SGVFMAXALEN");
                
                IRecSet recSetSelectedMnis = voiceAnnRec.GetChild("VoiceAnnouncementListItems") as IRecSet;

                if (recSetSelectedMnis != null)
                {
                    foreach (IRecord recSelected in recSetSelectedMnis)
                    {
                        int fileDurationMs = Utilities.CalculateMvaFilesDurantion(recSelected.GetFieldNotNull<IIntegerField>("VAFileSize").Value, 1);
                        // Example: a limit of 10 gives 10000, and a file computed at 10500 exceeds
                        // it.
                        if (fileDurationMs > mnis_sgvfmaxaleRef.Value * 1000)
                        {
                            sender.SendMessage(recSetSelectedMnis, MessageLevel.Error, (CPSErrorCodes)CommonErrorCode.RM_VAC_SGVFMAXALENMore_MNIS_SGVFMAXALEN);
                            // Returning after the first oversize file means at most one message is
                            // sent, even if several files exceed the limit.
                            return;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// When validate MNIS Enhanced Privacy Key records
        /// </summary>
        /// <param name="security">Security record</param>
        /// <param name="sender">Sender object for send messages.</param>
        private static void MNISEnhancedPrivacyKeys_Validation(IRecord security, IFixupService sender)
        {
            // MNIS privacy keys are checked without any visibility test, unlike the other key
            // validators. The last argument is false here, where EnhancedPrivacyKeys_Validation
            // passes its computed allowEmptyKey flag.
            IRecSet enhancedPrivacySet = security.GetChild("MNISEnhancedPrivacyKeys") as IRecSet;
            if (enhancedPrivacySet != null)
            {
                foreach (IRecord priKeyRec in enhancedPrivacySet)
                {
                    IIntegerField keyIDField = priKeyRec.GetFieldNotNull<IIntegerField>("MNISENHPRI_PKEYID");
                    IStrField keyAliasField = priKeyRec.GetFieldNotNull<IStrField>("MNISENHPRI_PKEYALIAS");
                    IStrField keyField = priKeyRec.GetFieldNotNull<IStrField>("MNISENHPRI_PKEY");
                    if (!PcrKeyCommonUtil.IsPrivacyKeyValid(keyIDField.Value, keyAliasField.Value, keyField.Value, false))
                    {
                        // The error is attached to the key field itself, so the message points at
                        // the value to correct. Every invalid record produces its own message.
                        sender.SendMessage(keyField, MessageLevel.Error, (CPSErrorCodes)CommonErrorCode.InvalidEncryptionKey);
                    }
                }
            }
        }

        /// <summary>
        /// When validate MNIS symmetric key records
        /// </summary>
        /// <param name="security">Security record</param>
        /// <param name="sender">Sender object for send messages.</param>
        private static void MNISSymmetricKeys_Validation(IRecord security, IFixupService sender)
        {
            // Same pattern as the MNIS privacy keys, using the symmetric-key rule and its own
            // error code, again with no visibility test.
            IRecSet symmetricSet = security.GetChild("MNISSymmetricKeys") as IRecSet;
            if (symmetricSet != null)
            {
                foreach (IRecord priKeyRec in symmetricSet)
                {
                    IIntegerField keyIDField = priKeyRec.GetFieldNotNull<IIntegerField>("MNISSYM_PKEYID");
                    IStrField keyAliasField = priKeyRec.GetFieldNotNull<IStrField>("MNISSYM_PKEYALIAS");
                    IStrField keyField = priKeyRec.GetFieldNotNull<IStrField>("MNISSYM_PKEY");
                    if (!PcrKeyCommonUtil.IsSymmetricKeyValid(keyIDField.Value, keyAliasField.Value, keyField.Value))
                    {
                        sender.SendMessage(keyField, MessageLevel.Error, (CPSErrorCodes)CommonErrorCode.InvalidSymmetricKey);
                    }
                }
            }
        }

        /// <summary>
        /// When validate Enhanced Privacy Key records
        /// </summary>
        /// <param name="security">Security record</param>
        /// <param name="sender">Sender object for send messages.</param>
        private static void EnhancedPrivacyKeys_Validation(IRecord security, IFixupService sender)
        {
            IRecSet enhancedPrivacySet = security.GetChild("EnhancedPrivacyKeys") as IRecSet;
            if (enhancedPrivacySet != null)
            {
                // The set is checked only when the service operates on hidden data or the set is
                // visible. The same gate is repeated per record on the three key fields below.
                if (sender.OperateEvenWhenInvisible || enhancedPrivacySet.Visible)
                {
                    foreach (IRecord priKeyRec in enhancedPrivacySet)
                    {
                        IIntegerField keyIDField = priKeyRec.GetFieldNotNull<IIntegerField>("ENHPRI_PKEYID");
                        IStrField keyAliasField = priKeyRec.GetFieldNotNull<IStrField>("ENHPRI_PKEYALIAS");
                        IStrField keyField = priKeyRec.GetFieldNotNull<IStrField>("ENHPRI_PKEY");
                        // The privacy service type is read from the security record, not the key
                        // record, so it is the same for every key. If GetField yields null, the
                        // null-conditional reads compare as unequal to both keys.
                        IListField expectPrivacySvcTypeField = security.GetField<IListField>("RC_PRVCYSVCTP");
                        // An empty key is tolerated only when the key field has no default and the
                        // service type is basic privacy or none. Example: type NONE with an empty
                        // default gives true; a missing type field gives false.
                        bool allowEmptyKey = string.IsNullOrEmpty(keyField.Default) && (expectPrivacySvcTypeField?.Value == RC_PRVCYSVCTP_Lov.BASICPRVCY.Key || expectPrivacySvcTypeField?.Value == RC_PRVCYSVCTP_Lov.NONE.Key);
                        if (sender.OperateEvenWhenInvisible || (keyIDField.Visible && keyAliasField.Visible && keyField.Visible))
                        {
                            if (!PcrKeyCommonUtil.IsPrivacyKeyValid(keyIDField.Value, keyAliasField.Value, keyField.Value, allowEmptyKey))
                            {
                                sender.SendMessage(keyField, MessageLevel.Error, (CPSErrorCodes)CommonErrorCode.InvalidEncryptionKey);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When validate AES Key records
        /// </summary>
        /// <param name="security">Security record</param>
        /// <param name="sender">Sender object for send messages.</param>
        private static void AESKeys_Validatione(IRecord security, IFixupService sender)
        {
            // AES keys reuse the symmetric-key rule and error code, with the same set-level and
            // field-level visibility gates as the enhanced privacy keys.
            IRecSet AESKeysSet = security.GetChild("AESKeys") as IRecSet;
            if (AESKeysSet != null)
            {
                if (sender.OperateEvenWhenInvisible || AESKeysSet.Visible)
                {
                    foreach (IRecord priKeyRec in AESKeysSet)
                    {
                        IIntegerField keyIDField = priKeyRec.GetFieldNotNull<IIntegerField>("AESPRI_PKEYID");
                        IStrField keyAliasField = priKeyRec.GetFieldNotNull<IStrField>("AESPRI_PKEYALIAS");
                        IStrField keyField = priKeyRec.GetFieldNotNull<IStrField>("AESPRI_PKEY");
                        if (sender.OperateEvenWhenInvisible || (keyIDField.Visible && keyAliasField.Visible && keyField.Visible))
                        {
                            if (!PcrKeyCommonUtil.IsSymmetricKeyValid(keyIDField.Value, keyAliasField.Value, keyField.Value))
                            {
                                sender.SendMessage(keyField, MessageLevel.Error, (CPSErrorCodes)CommonErrorCode.InvalidSymmetricKey);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When validate OTAPAuthKey 
        /// </summary>
        /// <param name="security">Security record</param>
        /// <param name="sender">Sender object for send messages.</param>
        /// <remarks>
        /// OC_OTAPCTMKEY may be empty.
        /// </remarks>
        private static void OTAPKey_Validation_AllowEmptyValue(IRecord security, IFixupService sender)
        {
            IRecSet OTAPAuthKeySet = security.GetChild("OTAPAuthenticationKey") as IRecSet;
            if (OTAPAuthKeySet != null)
            {
                if (sender.OperateEvenWhenInvisible || OTAPAuthKeySet.Visible)
                {
                    foreach (IRecord otapRec in OTAPAuthKeySet)
                    {
                        IIntegerField keyIDField;
                        // In CPS mode the key ID comes from a different field, so the same
                        // validator serves both modes.
                        if (BllContext.DefaultContext.IsCpsMode())
                            keyIDField = otapRec.GetFieldNotNull<IIntegerField>("OC_OTAPAUTHKEYID_CPS");
                        else
                            keyIDField = otapRec.GetFieldNotNull<IIntegerField>("OC_OTAPAUTHKEYID");
                        IStrField keyAliasField = otapRec.GetFieldNotNull<IStrField>("OC_OTAPCTMKYALS");
                        IStrField keyField = otapRec.GetFieldNotNull<IStrField>("OC_OTAPCTMKEY");

                        if (sender.OperateEvenWhenInvisible || (keyIDField.Visible && keyAliasField.Visible && keyField.Visible))
                        {
                            // Passes true as the last argument, in line with the method name and
                            // the remark that OC_OTAPCTMKEY may be empty.
                            if (!PcrKeyCommonUtil.IsOtapAuthenticationKeyValid(keyIDField.Value, keyAliasField.Value, keyField.Value, true))
                            {
                                sender.SendMessage(keyField, MessageLevel.Error, (CPSErrorCodes)CommonErrorCode.InvalidOTAPAuthenticationKey);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When validate RAS key records
        /// </summary>
        /// <param name="security">Security record</param>
        /// <param name="productFamily">Product family of the document.</param>
        /// <param name="sender">Sender object for send messages.</param>
        private static void RASKeys_Validation(IRecord security, ProductFamily productFamily, IFixupService sender)
        {
            IRecSet rasKeysSet = security.GetChild("RASKeys") as IRecSet;
            if (rasKeysSet != null)
            {
                if (sender.OperateEvenWhenInvisible || rasKeysSet.Visible)
                {
                    // rasDisabled stays false unless three things hold: BR_RASMODE exists, the
                    // context is CPS mode or the family is PremiumRadioMenu or Unified, and the
                    // mode equals the disabled key. The result is passed to the key rule for every
                    // record.
                    bool rasDisabled = false;
                    var rasModeField = security.GetField<IListField>("BR_RASMODE");
                    if (rasModeField != null)
                    {
                        if (BllContext.DefaultContext.IsCpsMode()
                            || productFamily == ProductFamily.PremiumRadioMenu || productFamily == ProductFamily.Unified)
                        {
                            rasDisabled = rasModeField.Value.Equals(BR_RASMODE_Lov.STR_DISABLED.Key);
                        }
                    }

                    // Enumeration is done separately and receives only the set and the computed
                    // flag, not the security record.
                    RASKeys_Validation_Enumerate(sender, rasKeysSet, rasDisabled);
                }
            }
        }

        /// <summary>
        /// A RAS key record is validated only when both alias and key are visible, or when the
        /// service operates on invisible data. Any error lands on the key field.
        /// </summary>
        private static void RASKeys_Validation_Enumerate(IFixupService sender, IRecSet RASKeys, bool rasDisabled)
        {
            foreach (var rasKeyRecord in RASKeys)
            {
                IStrField RAS_KEY_ALIAS = rasKeyRecord.GetFieldNotNull<IStrField>("RASDATA_RASALIAS");
                IStrField RAS_KEY = rasKeyRecord.GetFieldNotNull<IStrField>("RASDATA_RASKEY");

                if (sender.OperateEvenWhenInvisible || (RAS_KEY_ALIAS.Visible && RAS_KEY.Visible))
                {
                    if (!PcrKeyCommonUtil.IsRASKeyValid(RAS_KEY_ALIAS.Value, RAS_KEY.Value, rasDisabled))
                    {
                        sender.SendMessage(RAS_KEY, MessageLevel.Error, (CPSErrorCodes)CommonErrorCode.InvalidRASKey);
                    }
                }
            }
        }

        /// <summary>
        /// Field and set names come from the helper, so the same code validates both the Security
        /// and the DMR3Security layouts.
        /// </summary>
        private static void PreSharedKeys_Validation(IRecord security, IFixupService sender, PreSharedKeyFieldNameHelper preSharedKeysFields)
        {
            IRecSet preSharedKeys = security.GetChildNotNull<IRecSet>(preSharedKeysFields.PreSharedKeysName);
            if (preSharedKeys != null)
            {
                if (sender.OperateEvenWhenInvisible || preSharedKeys.Visible)
                {
                    // The TLS PSK flag is read from the security record itself, not from each key
                    // record. Keys are validated only when it equals SECURE; any other value skips
                    // every key.
                    IListField pskTlsPskFlagField = security.GetChildNotNull<IListField>(preSharedKeysFields.PskTlsPskFlagName);
                    if (pskTlsPskFlagField != null)
                    {
                        if (pskTlsPskFlagField.Value.Equals(PSKDATA_TLSPSK_FLAG_Lov.SECURE.Key))
                        {
                            PreSharedKeys_Validation_Enumerate(sender, preSharedKeysFields, preSharedKeys);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Each PSK record is checked by alias and value. Hidden fields are skipped unless the
        /// service operates on invisible data, and the error is attached to the value field.
        /// </summary>
        private static void PreSharedKeys_Validation_Enumerate(IFixupService sender, PreSharedKeyFieldNameHelper preSharedKeysFields, IRecSet preSharedKeys)
        {
            foreach (var preSharedKeyRec in preSharedKeys)
            {
                IStrField PreSharedKeyAliasName = preSharedKeyRec.GetFieldNotNull<IStrField>(preSharedKeysFields.PreSharedKeyAliasName);
                IStrField PreSharedKeyValue = preSharedKeyRec.GetFieldNotNull<IStrField>(preSharedKeysFields.PreSharedKeyValueName);

                if (sender.OperateEvenWhenInvisible || (PreSharedKeyAliasName.Visible && PreSharedKeyValue.Visible))
                {
                    if (!PcrKeyCommonUtil.IsPreSharedKeyValid(PreSharedKeyAliasName.Value, PreSharedKeyValue.Value))
                    {
                        sender.SendMessage(PreSharedKeyValue, MessageLevel.Error, (CPSErrorCodes)CommonErrorCode.PCRInvalidPreSharedKey);
                    }
                }
            }
        }

        /// <summary>
        /// Validate the TIA/P25 related key.
        /// </summary>
        [OperationLogic(OperationLogicType.Validate,  true, ProductFamily.Solstice | ProductFamily.Capacity | ProductFamily.PremiumRadioMenu | ProductFamily.Unified | ProductFamily.Astro25 | ProductFamily.Dimetra)]
        public static void PCRKeys_Validation(IBLDocument doc, IFixupService sender)
        {
            //For skip compiling in ST we have to check if we work in RC
            if (!IsRadioCentral())
                return;

            // CPS upgrade mode skips all key checks.
            if (BllContext.DefaultContext.IsCpsUpgradeMode())
                return;
            // temp security record
            var securities = doc.Root.GetRecSetOfTopLevel("Security");
            if (securities != null)
            {
                // An empty Security set or a true exportXPBA fixup flag ends the check before any
                // key is read.
                if (!securities.Any() || (bool)sender.GetFixupFlagByKey("exportXPBA"))
                    return;

                // Only the first security record is validated.
                var security = securities[0];
                if (security != null)
                {
                    // The key groups are checked one after another, and each reports its own
                    // errors. A failing group does not stop the groups after it.
                    OTAPKey_Validation_AllowEmptyValue(security, sender);
                    EnhancedPrivacyKeys_Validation(security, sender);
                    AESKeys_Validatione(security, sender);
                    RASKeys_Validation(security, doc.ProductLine, sender);

                    // Names of the Security record's PSK set and fields, consumed by
                    // PreSharedKeys_Validation.
                    var PreSharedKeysFields = new PreSharedKeyFieldNameHelper
                    {
                        PreSharedKeyAliasName = "PSKDATA_PSKID",
                        PreSharedKeyValueName = "PSKDATA_PSKDATA",
                        PreSharedKeysName = "PreSharedKeys",
                        PskTlsPskFlagName = "PSKDATA_TLSPSK_FLAG",
                        PreSharedKeyTlsPort = "PSKDATA_TLSPSKPORT"
                    };
                    PreSharedKeys_Validation(security, sender, PreSharedKeysFields);
                }
            }
        }

        /// <summary>
        /// Validate the DMR3 PreSharedKeys.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="sender"></param>
        [OperationLogic(OperationLogicType.Validate, true, ProductFamily.Mototrbo)]
        public static void DMR3PCRKeys_Validation(IBLDocument doc, IFixupService sender)
        {
            //For skip compiling in ST we have to check if we work in RC
            if (!IsRadioCentral())
                return;

            // Mototrbo documents keep PSKs in DMR3Security under DMR3-prefixed names, and only the
            // first record is checked. Unlike PCRKeys_Validation, there is no CPS upgrade or
            // exportXPBA gate here.
            var securities = doc.Root.GetRecSetOfTopLevel("DMR3Security");
            if (securities != null)
            {
                if (!securities.Any())
                    return;
                var security = securities[0];

                if (security != null)
                {
                    var PreSharedKeysFields = new PreSharedKeyFieldNameHelper
                    {
                        PreSharedKeyAliasName = "DMR3PSKDATA_PSKID",
                        PreSharedKeyValueName = "DMR3PSKDATA_PSKDATA",
                        PreSharedKeysName = "DMR3PreSharedKeys",
                        PskTlsPskFlagName = "DMR3PSKDATA_TLSPSK_FLAG"
                    };
                    PreSharedKeys_Validation(security, sender, PreSharedKeysFields);
                }
            }
        }

        /// <summary>
        /// Runs for Diana and Mototrbo without the RadioCentral setting check. Only the first
        /// MNISSecurity record is used, and both MNIS key groups are validated on it.
        /// </summary>
        [OperationLogic(OperationLogicType.Validate, true, ProductFamily.Diana | ProductFamily.Mototrbo)]
        public static void InfrustructureDevice_PCRKeys_Validation(IBLDocument doc, IFixupService sender)
        {
            // temp security record
            var MNISSecuritySets = doc.Root.GetRecSetOfTopLevel("MNISSecurity");
            if (MNISSecuritySets != null)
            {
                if (!MNISSecuritySets.Any())
                    return;
                var security = MNISSecuritySets[0];

                if (security != null)
                {
                    MNISEnhancedPrivacyKeys_Validation(security, sender);
                    MNISSymmetricKeys_Validation(security, sender);
                }
            }
        }

        /// <summary>
        /// CP_PERSTYPE cannot be "Digital Signay W/repeat"
        /// </summary>
        [OperationLogic(OperationLogicType.Validate, true, ProductFamily.Capacity)]
        public static void CP_PERSTYPE_validate(IBLDocument doc, IFixupService sender)
        {
            // Only documents with analog firmware are checked. A missing or empty radio set, or an
            // empty or absent CS_FWTYPE, skips the check.
            if (doc.RadioSet == null || !doc.RadioSet.Any())
                return;

            IListField fwTypeField = doc.RadioSet[0].GetField<IListField>("CS_FWTYPE");
            if (string.IsNullOrEmpty(fwTypeField?.Value))
                return;

            if (fwTypeField.Value.Equals(CS_FWTYPE_Lov.FWTYPE_ANALOG.Key))
            {
                IRecSet conventionalPersonalityList = doc.Root.GetRecSetOfTopLevel("ConventionalPersonality");

                // On analog firmware, a digital sub-model option is reported once on the whole
                // personality list and ends the check, so personality types are not examined in
                // that case.
                bool digitalSubModel = doc.Root.GetRecSetOfTopLevel("VirtualRadioOptions")[0].GetFieldNotNull<IBoolField>("OPTIONS_CFS_DIGITAL").Value;
                if (digitalSubModel)
                {
                    sender.SendMessage(conventionalPersonalityList, MessageLevel.Error, (CPSErrorCodes)CommonErrorCode.AnalogOnlyContainAnalogConPerAndDigitalModel);
                    return;
                }
                
                // Every conventional personality must be analog conventional. The first one that
                // is not gets the error on its CP_PERSTYPE field and the method returns, so at
                // most one such message is sent.
                foreach (var recConventionalPersonality in conventionalPersonalityList)
                {
                    IListField cpPersType = recConventionalPersonality.GetFieldNotNull<IListField>("CP_PERSTYPE");
                    if (cpPersType.Value != CP_PERSTYPE_Lov.ANLGCONV.Key)
                    {
                        sender.SendMessage(cpPersType, MessageLevel.Error, (CPSErrorCodes)CommonErrorCode.CPPersTypeDSNotSupported);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The versioned attributes limit this check per product family. When DMR3 systems exist,
        /// DMR3SiteSelection must have at least one record; otherwise the error is attached to that
        /// empty set.
        /// </summary>
        [OperationLogic(OperationLogicType.Validate, true, ProductFamily.Diana, "01.00.00")]
        [OperationLogic(OperationLogicType.Validate, true, ProductFamily.LTE, "06.00.00")]
        [OperationLogic(OperationLogicType.Validate, true, ProductFamily.Astro25, "10.00.00")]
        [OperationLogic(OperationLogicType.Validate, true, ProductFamily.Solstice)]
        public static void DMR3SiteSelectionShouldHaveRecord_Valid(IBLDocument doc, IFixupService sender)
        {
            if (doc.ConfigurationSet.GetRecSetOfTopLevel("DMR3Systems").Any())
            {
                IRecSet namedList = doc.ConfigurationSet.GetRecSetOfTopLevel("DMR3SiteSelection");
                if (!namedList.Any())
                {
                    sender.SendMessage(namedList, MessageLevel.Error, (CPSErrorCodes)CommonErrorCode.DMR3SiteSelectionNotFound);
                }
            }

        }

        /// <summary>
        /// Mototrbo variant of the site selection check. An empty site selection is an error only
        /// when an MNIS system exists and its first record has DMR3SYS_MNISENABLE set.
        /// </summary>
        [OperationLogic(OperationLogicType.Validate, true, ProductFamily.Mototrbo, "01.00.00")]
        public static void DMR3SiteSelectionShouldHaveRecord_TCValid(IBLDocument doc, IFixupService sender)
        {
            if (doc.ConfigurationSet.GetRecSetOfTopLevel("DMR3Systems").Any())
            {
                IRecSet namedList = doc.ConfigurationSet.GetRecSetOfTopLevel("DMR3SiteSelection");
                IRecSet mnisSet = doc.ConfigurationSet.GetRecSetOfTopLevel("MNISSystem");
                // The conditions are evaluated left to right, so mnisSet[0] is only read after
                // mnisSet.Any() is true.
                if (!namedList.Any() && mnisSet.Any() && mnisSet[0].GetFieldNotNull<IBoolField>("DMR3SYS_MNISENABLE").Value)
                {
                    sender.SendMessage(namedList, MessageLevel.Error, (CPSErrorCodes)CommonErrorCode.DMR3SiteSelectionNotFound);
                }
            }

        }

        [OperationLogic(OperationLogicType.Validate, true, ProductFamily.Unified)]
        public static void IPSettings_MatRep_Validate(IBLDocument doc, IFixupService sender)
        {
            // The order of names matters: ValidateIpSettings reads them as Ethernet IP, gateway
            // IP, subnet mask, then the DHCP enable flag.
            string[] ipSettingFields = new string[] { "MTST_MTSTETHNTIP", "MTST_MTSTGTWYIP", "MTST_MTSTSUBMASK", "MTST_MTSTDHCPEN" };
            ValidateIpSettings(doc, sender, ipSettingFields);
        }

        [OperationLogic(OperationLogicType.Validate, true, ProductFamily.PremiumRadioMenu)]
        public static void IPSettings_ParadiseRep_Validate(IBLDocument doc, IFixupService sender)
        {
            // Same four roles as the Unified entry point, using the PremiumRadioMenu field names.
            string[] ipSettingFields = new string[] { "NCSB_ETHERNET_IP", "NCSB_STATIC_GATEWAY_IP", "NCSB_STATIC_SUBNET_MASK", "NCSB_DHCP_ENABLE1" };
            ValidateIpSettings(doc, sender, ipSettingFields);
        }

        /// <summary>
        /// Shared IP validation for the two repeater families. It returns nothing and reports any
        /// failure through sender.
        /// </summary>
        private static void ValidateIpSettings(IBLDocument doc, IFixupService sender, string[] ipSettingFields)
        {
            IRecord linkEstabsRec = doc.Root.GetFirstRecordOfTopLevel("LinkEstablishment");
            string repeaterTypeValue = linkEstabsRec.GetChildNotNull<IListField>("MTST_REPEATERTYPE").Value;
            // The single-site test comes before the argument test, so a single-site document
            // returns early even with a bad name array.
            if (string.Equals(MTST_REPEATERTYPE_Lov.SINGLESITE.Key, repeaterTypeValue, StringComparison.Ordinal))
            {
                //If radio is working in single site mode, just ignore it,
                //while the xml data will be marked as invalid later in CPS.
                return;
            }
            // Exactly four names are required, one per role; anything else throws instead of
            // sending a message.
            if (ipSettingFields == null || ipSettingFields.Length != 4)
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidInputData, "ipSettingFields");
            }
            IRecord netRec = doc.Root.GetFirstRecordOfTopLevel("Network");
            IStrField hfetIpField = netRec.GetChildNotNull<IStrField>(ipSettingFields[0]);
            IStrField wgatewayIpField = netRec.GetChildNotNull<IStrField>(ipSettingFields[1]);
            IStrField subnetmaskField = netRec.GetChildNotNull<IStrField>(ipSettingFields[2]);
            IBoolField dhcpEnableField = netRec.GetChildNotNull<IBoolField>(ipSettingFields[3]);
            CPSErrorCodes errorCode;
            // Any exception from the utility becomes InvalidIpSettingsForAllRadios, so validation
            // reports an error instead of failing.
            try
            {
                IpAddressRelatedUtil.ValidateIPSettings(doc, hfetIpField, wgatewayIpField, subnetmaskField, dhcpEnableField, out errorCode);
            }
            catch (Exception)
            {
                errorCode = CPSErrorCodes.InvalidIpSettingsForAllRadios;
            }
            // A link-establishment error is attached to the LinkEstablishment record. Any other
            // code except CompileSuccess goes on the Network record.
            if (errorCode == CPSErrorCodes.InvalidLinkEstablish)
            {
                sender.SendMessage(linkEstabsRec, MessageLevel.Error, errorCode);
            }
            else if (errorCode != CPSErrorCodes.CompileSuccess)
            {
                sender.SendMessage(netRec, MessageLevel.Error, errorCode);
            }
        }
           
        [OperationLogic(OperationLogicType.Validate, true, ProductFamily.Solstice | ProductFamily.Capacity | ProductFamily.Astro25)]
        public static void RadioID_CAI_IP_Validate(IBLDocument doc, IFixupService sender)
        {
            IRecord networkRec = doc.Root.GetRecSetOfTopLevel("Network")[0];
            IIntegerField rcSubscriberIdField;
            IIntegerField netsetCaiNetIdField;
            IStrField netsetRipField;

            // In CPS mode the subscriber ID comes from GeneralSettings and the network values from
            // Network, all through _CPS fields. Otherwise all three come from the first Radios
            // record.
            if (BllContext.DefaultContext.IsCpsMode())
            {
                rcSubscriberIdField = doc.Root.GetRecSetOfTopLevel("GeneralSettings")[0].GetFieldNotNull<IIntegerField>("RC_SUBSCRIBERID_CPS");
                netsetCaiNetIdField = networkRec.GetFieldNotNull<IIntegerField>("NETSET_CAINETID_CPS");
                netsetRipField = networkRec.GetFieldNotNull<IStrField>("NETSET_RDIPADDR_CPS");
            }
            else
            {
                IRecord radioOptionsRec = doc.Root.GetRecSetOfTopLevel("Radios")[0];
                rcSubscriberIdField = radioOptionsRec.GetFieldNotNull<IIntegerField>("RC_SUBSCRIBERID");
                netsetCaiNetIdField = radioOptionsRec.GetFieldNotNull<IIntegerField>("NETSET_CAINETID");
                netsetRipField = radioOptionsRec.GetFieldNotNull<IStrField>("NETSET_RDIPADDR");
            }

            string rcSubscriberId = rcSubscriberIdField.Value.ToString(CultureInfo.InvariantCulture);
            int netsetCaiNetId = netsetCaiNetIdField.Value;
            // The radio IP is expected in dotted form with at least four parts. Its first octet is
            // compared separately, and the other three are rebuilt behind a leading 0.
            string[] ip = netsetRipField.Value.Split('.');
            string ipCompare = "0" + "." + ip[1] + "." + ip[2] + "." + ip[3];
            string convertIp;

            ConvertRadioID2IPAddr(rcSubscriberId, out convertIp);
            if (Equals(ip[0], (netsetCaiNetId + 1).ToString(CultureInfo.InvariantCulture)) && Equals(ipCompare, convertIp))
            {
                sender.SendMessage(rcSubscriberIdField, MessageLevel.Error, (CPSErrorCodes)CommonErrorCode.RM_CAINetID_IP_Conflict);
                sender.SendMessage(netsetCaiNetIdField, MessageLevel.Error, (CPSErrorCodes)CommonErrorCode.RM_CAINetID_IP_Conflict);
                sender.SendMessage(netsetRipField, MessageLevel.Error, (CPSErrorCodes)CommonErrorCode.RM_CAINetID_IP_Conflict);
            }
        }

        /// <summary>
        /// Validate number of cap+ voice trunking personalities
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="sender"></param>
        [OperationLogic(OperationLogicType.Validate, true, ProductFamily.Solstice | ProductFamily.Capacity | ProductFamily.Astro25)]
        public static void ValidateNumberOfCapPlusVoiceTrunkingPersonalities(IBLDocument doc, IFixupService sender)
        {
            // Counts personalities across all records that share a parent with the first
            // CapacityPlusVoiceList record. For each such record, it counts the children of its
            // first child.
            int numberOfCapPlusVoiceTrunkingPersonalities = 0;

            IRecord cpvoicelist = doc.Root.GetFirstRecordOfTopLevel("CapacityPlusVoiceList");
            // No voice list record, or one without a parent, skips the check entirely.
            if (cpvoicelist?.Parent?.ChildRecords != null)
            {
                foreach (IRecord channelTemplateRec in cpvoicelist.Parent.ChildRecords)
                {
                    if (channelTemplateRec != null)
                    {
                        if (channelTemplateRec.Children?.Length > 0)
                        {
                            numberOfCapPlusVoiceTrunkingPersonalities += channelTemplateRec.Children[0].Children?.Length ?? 0;
                        }
                    }
                }

                // Example: three sibling records whose first children hold 600 records each sum to
                // 1800. That exceeds 1500, so one error is sent on the voice list record.
                if (numberOfCapPlusVoiceTrunkingPersonalities > 1500)
                {
                    sender.SendMessage(cpvoicelist, MessageLevel.Error, (CPSErrorCodes)CommonErrorCode.TooManyCapacityPlusVoiceTrunkingPersonalities);
                }
            }
        }

        /// <summary>
        /// Convert RadioID to IP Address
        /// </summary>
        /// <param name="radioID"></param>
        /// <param name="ipAddr"></param>
        internal static void ConvertRadioID2IPAddr(string radioID, out string ipAddr)
        {
            // Null or empty input yields 0.0.0.0.
            ipAddr = string.Empty;
            if (string.IsNullOrEmpty(radioID))
            {
                ipAddr = "0.0.0.0";
                return;
            }

            // The ID is parsed as a 32-bit integer with invariant formatting. Text that is not a
            // number makes Convert.ToInt32 throw.
            int radioIdValue = Convert.ToInt32(radioID, NumberFormatInfo.InvariantInfo);
            // Each pass takes the low byte and prepends it, so the bytes come out most significant
            // first. Example: 16909060 (0x01020304) builds 4., 3.4., 2.3.4., then 1.2.3.4., and
            // TrimEnd removes the trailing dot to give 1.2.3.4.
            for (int i = 0; i < 4; i++)
            {
                int octet = radioIdValue & 0xFF;
                ipAddr = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", octet, ipAddr);
                radioIdValue >>= 8;
            }
            ipAddr = ipAddr.TrimEnd('.');
        }

        /// <summary>
        /// Reads the RadioCentral app setting. A missing or unparsable value gives false through
        /// TryParse, while an exception reading the configuration gives true.
        /// </summary>
        private static bool IsRadioCentral()
        {
            bool isRC;
            try
            {
                bool.TryParse(ConfigurationManager.AppSettings["RadioCentral"], out isRC);
            }
            catch (Exception)
            {
                isRC = true;
            }
            return isRC;
        }

        /// <summary>
        /// Holds the set and field names that differ between the Security and DMR3Security PSK
        /// layouts, so one validator serves both.
        /// </summary>
        private struct PreSharedKeyFieldNameHelper
        {
            public string PreSharedKeysName { get; set; }
            public string PreSharedKeyAliasName { get; set; }
            public string PreSharedKeyValueName { get; set; }
            public string PskTlsPskFlagName { get; internal set; }
            public string PreSharedKeyTlsPort { get; set; }
        }
    }

}
