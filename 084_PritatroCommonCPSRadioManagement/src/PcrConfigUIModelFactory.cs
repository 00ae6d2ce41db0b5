/*
 * Chooses the PCR-specific UI models for configuration data: field editors for single nodes, set
 * categories for embedded and top-level record sets, collection editors, and the extra fields
 * shown for a record. Each public override runs a chain of name-based checks in a fixed order,
 * takes the first non-null result, and otherwise falls back to the ConfigUIModelFactory base
 * implementation. Many branches depend on teleport mode, on whether RuntimeInfo reports single
 * operation mode, and on whether a set is weak-typed. Once a model is chosen, the overrides set
 * shared properties such as TelePortMode, IsEditable or IsTopSet on it, so the helper methods only
 * pick the type and its constructor arguments.
 */
using BL.Core;
using BL.Core.Interface;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.Services;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using RMCBLL;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR.ItemMover;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR.MemberFlag;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Routing is by exact, case-sensitive field and record set names, so a name that matches no
    /// rule here goes to the base factory instead of a PCR type.
    /// </summary>
    class PcrConfigUIModelFactory : ConfigUIModelFactory
    {
        /// <summary>
        /// SetSortProperty sets IsSortSupported true only for set categories whose Name is exactly
        /// one of these three; Enumerable.Contains on a string array compares ordinally and
        /// case-sensitively.
        /// </summary>
        private static readonly string[] SupportSortedSetCategoryList = new[] { "Zone", "ZoneItems", "ConventionalPersonality" };

        /// <summary>
        /// Overridden to true; GetUiField3 copies it into PrivacyTypeField.SortedDefaultValue, so
        /// the privacy type choice list starts out sorted in this factory.
        /// </summary>
        protected override bool SortedChoiceDefaultSetting => true;

        /// <summary>
        /// A null node gets a NullField rather than null, so callers always receive a FieldBase.
        /// When no PCR rule matches, the base result is returned as is; the TelePortMode,
        /// IsEditable and newName assignments below apply only to PCR-built fields, because the
        /// base already receives those values as arguments.
        /// </summary>
        public override FieldBase CreateUiField(INode field, bool isTelePort, bool isEditable = true, string newName = null)
        {
            if (field == null)
            {
                return new NullField();
            }

            var refField = field as IRefField;

            // Wrapped in Lazy so the service locator is queried only if a field actually reads the
            // aggregator; of the types built here, only the two pre-shared key id fields receive
            // it.
            var lazyeventagregator = new Lazy<IEventAggregator>(() => ServiceLocator.Current.GetInstance<IEventAggregator>());
            // Resolved on every call, even when the chosen field type never uses the accessor.
            var serverAccessor = ServerAccessor.GetInstance(true, false);
            var mainThreadDelegator = new MainThreadDelegator();
            var ret = GetUiField(field, isTelePort, refField, lazyeventagregator, serverAccessor, mainThreadDelegator);

            if (ret == null)
            {
                return base.CreateUiField(field, isTelePort, isEditable, newName);
            }

            ret.TelePortMode = isTelePort;
            ret.IsEditable = isEditable;
            // An empty or null newName counts as no rename, and the field's Name is left as the
            // constructor set it.
            if (!string.IsNullOrEmpty(newName))
            {
                ret.Name = newName;
            }

            return ret;
        }

        /// <summary>
        /// Tries six helper groups in order and stops at the first non-null field, so a node that
        /// matches several rules gets the earliest one. Example: a ref field whose
        /// AvaiRefSetTypeLst lists both ZoneItems and ScanListItems gets a chain field on ZP_PERSIT
        /// from GetUiField1 and never reaches the ScanListItems rule in GetUiField2.
        /// </summary>
        private FieldBase GetUiField(INode field, bool isTelePort, IRefField refField, Lazy<IEventAggregator> lazyeventagregator, IServerAccessor serverAccessor, IMainThreadDelegator mainThreadDelegator)
        {
            FieldBase ret = GetUiField1(field, isTelePort, refField, lazyeventagregator, serverAccessor, mainThreadDelegator);

            if (ret == null)
            {
                ret = GetUiField2(isTelePort, refField);
            }

            if (ret == null)
            {
                ret = GetUiField3(field, isTelePort);
            }

            if (ret == null)
            {
                ret = GetUiField4(field);
            }

            if (ret == null)
            {
                ret = GetUiField5(field, isTelePort, refField);
            }

            if (ret == null)
            {
                ret = GetUiField6(field, isTelePort, refField, serverAccessor);
            }

            return ret;
        }

        /// <summary>
        /// Handles the certificate id, pre-shared key id, OTAP key id and TTS language pack fields,
        /// then any ref field that may point at ZoneItems. The (IField) casts throw
        /// InvalidCastException if a node with one of these names is not an IField.
        /// </summary>
        private FieldBase GetUiField1(INode field, bool isTelePort, IRefField refField, Lazy<IEventAggregator> lazyeventagregator, IServerAccessor serverAccessor, IMainThreadDelegator mainThreadDelegator)
        {
            FieldBase ret = null;
            if (field.Name == "WIFILISTDLL_DEVICECOMMONCERTIFICATEID")
            {
                ret = CreateDynamicNormalRefField(refField);
            }
            else if (field.Name == "DMR3PSKDATA_PSKID" || field.Name == "PSKDATA_PSKID")
            {
                // RM mode and CPS mode use different pre-shared key id field types with identical
                // constructor arguments. Both names, DMR3PSKDATA_PSKID and PSKDATA_PSKID, take
                // this path.
                if (!BllContext.DefaultContext.IsRmMode())
                {
                    ret = new CpsPreSharedKeyIdField((IField)field, lazyeventagregator, serverAccessor, mainThreadDelegator);
                } 
                else
                {
                    ret = new RmPreSharedKeyIdField((IField)field, lazyeventagregator, serverAccessor, mainThreadDelegator);
                }
            }
            else if (field.Name == "OC_OTAPAUTHKEYID" && !RuntimeInfo.IsOperationModeSingle)
            {
                // Matched only outside single operation mode; in single mode OC_OTAPAUTHKEYID
                // falls through the remaining helpers and, if none claims it, reaches the base
                // factory.
                ret = new OTAPKeyIdField((IField)field);
            }
            else if (field.Name == "VAC_TTSLANGPACK")
            {
                ret = new PcrTtsLanguagePackField((IField)field);
            }
            else if (refField != null && refField.AvaiRefSetTypeLst.Contains("ZoneItems"))
            {
                // Teleport mode uses pool-based ref fields and configuration mode uses normal
                // ones; both chain through ZP_PERSIT, the same reference field PopulateZoneChannel
                // reads from each ZoneItems record.
                if (isTelePort)
                {
                    ret = new ChainPoolRefField(refField, "ZP_PERSIT");
                }
                else
                {
                    ret = new ChainNormalRefField(refField, "ZP_PERSIT");
                }
            }
            return ret;
        }

        /// <summary>
        /// Handles ref fields that can target scan list items or voice announcement list items. For
        /// non-ref nodes refField is null, so both tests fail and null is returned.
        /// </summary>
        private FieldBase GetUiField2(bool isTelePort, IRefField refField)
        {
            FieldBase ret = null;
            if (refField != null && refField.AvaiRefSetTypeLst.Contains("ScanListItems"))
            {
                // Scan list references chain through two reference fields, SP_CNVPERCOMP and then
                // ZP_PERSIT, passed in that order.
                var chainSets = new List<string>() { "SP_CNVPERCOMP", "ZP_PERSIT" };
                if (isTelePort)
                {
                    ret = new ChainPoolRefField(refField, chainSets);
                }
                else
                {
                    ret = new ChainNormalRefField(refField, chainSets);
                }
            }
            else if (refField != null && refField.AvaiRefSetTypeLst.Contains("VoiceAnnouncementListItems"))
            {
                if (isTelePort)
                {
                    // In teleport mode the choice depends on whether the ref field's parent has a
                    // child named VoiceAnnouncementListItems: if one exists the field is a
                    // NormalRefField, otherwise a PoolRefField. Outside teleport mode a dynamic
                    // normal ref field is always used.
                    if (refField.Parent.GetChild("VoiceAnnouncementListItems") != null)
                    {
                        ret = new NormalRefField(refField);
                    }
                    else
                    {
                        ret = new PoolRefField(refField);
                    }
                }
                else
                {
                    ret = CreateDynamicNormalRefField(refField);
                }
            }

            return ret;
        }

        /// <summary>
        /// Matches the welcome bitmap content and the privacy type list by exact node name; each
        /// cast throws if the node is not the expected interface type.
        /// </summary>
        private FieldBase GetUiField3(INode field, bool isTelePort)
        {
            FieldBase ret = null;
            if (field.Name == "WelcomeBitmapContent")
            {
                ret = new WelcomeImageField((IStrField)field);
            }
            else if (field.Name == "RC_PRVCYSVCTP")
            {
                ret = new PrivacyTypeField((IListField)field) { SortedDefaultValue = SortedChoiceDefaultSetting };
            }
            return ret;
        }

        /// <summary>
        /// Maps key string fields to KeyValueField with a MatrixKeyType. The OTAP, ENHPRI, RAS and
        /// AES key fields match only outside single operation mode, while MNISENHPRI_PKEY and
        /// MNISSYM_PKEY match in every mode. Example: ENHPRI_PKEY in single mode matches nothing
        /// here and continues to GetUiField5, GetUiField6 and then the base factory.
        /// </summary>
        private static FieldBase GetUiField4(INode field)
        {
            FieldBase ret = null;
            if (field.Name == "OC_OTAPCTMKEY" && !RuntimeInfo.IsOperationModeSingle)
            {
                ret = new KeyValueField((IStrField)field, MatrixKeyType.OTAP);
            }
            else if ((field.Name == "ENHPRI_PKEY" && !RuntimeInfo.IsOperationModeSingle) || field.Name == "MNISENHPRI_PKEY")
            {
                ret = new KeyValueField((IStrField)field, MatrixKeyType.EPK);
            }
            else if ((field.Name == "RASDATA_RASKEY" && !RuntimeInfo.IsOperationModeSingle))
            {
                ret = new KeyValueField((IStrField)field, MatrixKeyType.RAS);
            }
            else if ((field.Name == "AESPRI_PKEY" && !RuntimeInfo.IsOperationModeSingle) || field.Name == "MNISSYM_PKEY")
            {
                ret = new KeyValueField((IStrField)field, MatrixKeyType.AESKEY);
            }
            else if (field.Name == "BR_CWID")
            {
                ret = new CWIDField((IStrField)field);
            }

            return ret;
        }

        /// <summary>
        /// Handles the PL code and last-program-date string fields, then teleport ref fields that
        /// can target DMR3Systems.
        /// </summary>
        private static FieldBase GetUiField5(INode field, bool isTelePort, IRefField refField)
        {
            FieldBase ret = null;
            if (field.Name == "CP_RXDPLCD" || field.Name == "CP_TXTDPLCD")
            {
                ret = new PLCodeField((IStrField)field);
            }
            else if (field.Name == "RI_LPGDATE")
            {
                // Uses 'as' rather than a cast, so a node of another type passes null to the
                // constructor instead of throwing at this line.
                ret = new PCRLastProgramDateField(field as IStrField);
            }
            else if (refField != null && (refField.AvaiRefSetTypeLst.Contains("DMR3Systems") & isTelePort))
            {
                // The & evaluates both operands, but the outcome matches &&: only teleport mode
                // gets a GlobalPoolRefField, and in configuration mode a DMR3Systems ref field
                // continues to GetUiField6 and the base factory.
                ret = new GlobalPoolRefField(refField);
            }
            return ret;
        }

        /// <summary>
        /// Last helper in the chain. Matches only WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE and passes
        /// it the server accessor that CreateUiField resolved; unlike the other helpers it is
        /// public.
        /// </summary>
        [SuppressMessage("HPCDF", "HPC8021:Unused input parameters should be removed.")]
        public static FieldBase GetUiField6(INode field, bool isTelePort, IRefField refField, IServerAccessor serverAccessor)
        {
            FieldBase ret = null;
            if (field.Name == "WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE")
            {
                ret = new WoCConfigFileField((IStrField)field, serverAccessor);
            }

            return ret;
        }

        /// <summary>
        /// Tries the PCR-specific builders first and the base factory second, then sets the same
        /// properties on whichever object came back. Embedded categories are never top sets, and
        /// Editable takes the isLockConfig value. SetEmbeddedSetInfo and SetSortProperty run only
        /// after those flags are set.
        /// </summary>
        public override SetCategoryOpBase CreateEmbeddedSetCategory(IRecSet recSet, bool isTelePort, bool isLockConfig)
        {
            SetCategoryOpBase ret = CreateEmbeddedSetCategoryPcrSpecial(recSet, isTelePort, isLockConfig);
            if (ret == null)
            {
                ret = base.CreateEmbeddedSetCategory(recSet, isTelePort, isLockConfig);
            }
            ret.IsTopSet = false;
            ret.Editable = isLockConfig;
            ret.TelePortMode = isTelePort;
            SetEmbeddedSetInfo(ret);
            SetSortProperty(ret);
            return ret;
        }

        /// <summary>
        /// Chain of five builders; the first non-null result wins. The host-set step runs after the
        /// named cases, so a set such as DMR3Sites keeps its dedicated category even if
        /// ForceLoadSetMap also lists it as a host set. The weak-type fallback applies only to sets
        /// that no earlier step claimed.
        /// </summary>
        private SetCategoryOpBase CreateEmbeddedSetCategoryPcrSpecial(IRecSet recSet, bool isTelePort, bool isLockConfig)
        {
            SetCategoryOpBase ret = CreateEmbeddedSetCategoryPcrSpecial1(recSet);
            if (ret == null)
            {
                ret = CreateEmbeddedSetCategoryPcrSpecial2(recSet);
            }
            if (ret == null)
            {
                ret = CreateEmbeddedSetCategoryPcrSpecial3(recSet, isTelePort);
            }
            if (ret == null)
            {
                ret = CreateEmbeddedSetCategoryPcrSpecialHostSet(recSet, isTelePort, isLockConfig);
            }
            if (ret == null)
            {
                ret = CreateEmbeddedSetCategoryPcrSpecialWeakType(recSet);
            }
            return ret;
        }

        /// <summary>
        /// In single operation mode the EnhancedPrivacyKeys and AESKeys sets get full categories;
        /// otherwise they get the Partial variants. The MNIS key sets use their Partial categories
        /// in every mode.
        /// </summary>
        private static SetCategoryOpBase CreateEmbeddedSetCategoryPcrSpecial1(IRecSet recSet)
        {
            SetCategoryOpBase ret = null;
            if (recSet.Name == "VoiceAnnouncementListItems")
            {
                ret = new SetCategoryVA(recSet, "VAVFNLDLL_VAVFN");
            }

            else if (recSet.Name == "BluetoothSensorFileListItems")
            {
                // The VA, BS and LP categories are given the field names they work with:
                // VAVFNLDLL_VAVFN for voice files, FileName and BSFileSize for sensor files, and
                // four language fields for the language list.
                ret = new PcrSetCategoryBS(recSet, "FileName", "BSFileSize");
            }
            else if (recSet.Name == "PCRLanguageList")
            {
                ret = new PcrSetCategoryLP(recSet, "LanguageID", "LanguageName", "LanguageVersion", "LanguageSize");
            }
            else if (recSet.Name == "EnhancedPrivacyKeys")
            {
                if (RuntimeInfo.IsOperationModeSingle)
                {
                    ret = new SetCategoryEnhancedPrivacyKeys(recSet);
                } 
                else
                {
                    ret = new SetCategoryEnhancedPrivacyKeysPartial(recSet);
                }
            }
            else if (recSet.Name == "MNISEnhancedPrivacyKeys")
            {
                ret = new SetCategoryMNISEnhancedPrivacyKeysPartial(recSet);
            }
            else if (recSet.Name == "MNISSymmetricKeys")
            {
                ret = new SetCategoryMNISSymmetricKeysPartial(recSet);
            }
            else if (recSet.Name == "AESKeys")
            {
                if (RuntimeInfo.IsOperationModeSingle)
                {
                    ret = new SetCategoryAESKeys(recSet);
                }
                else
                {
                    ret = new SetCategoryAESKeysPartial(recSet);
                }
            }

            return ret;
        }

        /// <summary>
        /// RAS keys follow the same split between single and partial categories. The OTAP
        /// authentication key and pre-shared key sets get Partial categories only outside single
        /// mode; in single mode they continue down the chain.
        /// </summary>
        private static SetCategoryOpBase CreateEmbeddedSetCategoryPcrSpecial2(IRecSet recSet)
        {
            SetCategoryOpBase ret = null;
            if (recSet.Name == "RASKeys")
            {
                if (RuntimeInfo.IsOperationModeSingle)
                {
                    ret = new SetCategoryRASKey(recSet);
                }
                else
                {
                    ret = new SetCategoryRASKeyPartial(recSet);
                }
            }
            else if (recSet.Name == "OTAPAuthenticationKey" && !RuntimeInfo.IsOperationModeSingle)
            {
                ret = new SetCategoryOTAPAuthenticationKeyPartial(recSet);
            }
            else if (!RuntimeInfo.IsOperationModeSingle && (recSet.Name == "PreSharedKeys" || recSet.Name == "DMR3PreSharedKeys"))
            {
                // PreSharedKeys and DMR3PreSharedKeys share one category type.
                ret = new SetCategoryPreSharedKeyPartial(recSet);
            }
            else if (recSet.Name == "DMR3Sites")
            {
                ret = new SetCategoryDMR3Sites(recSet);
            }
            else if (recSet.Name == "DMR3Channels")
            {
                ret = new SetCategoryDMR3Channel(recSet);
            }
            else if (recSet.Name == "CommonCertificateItems")
            {
                ret = new SetCategoryCommonCertificateItems(recSet);
            }
            else if (recSet.Name == "DeviceCertificateItems")
            {
                ret = new SetCategoryDeviceCertificateItems(recSet);
            }
            else if (recSet.Name == "AdjacentSites")
            {
                ret = new SetCategoryAdjacentSites(recSet);
            }
            return ret;
        }

        private static SetCategoryOpBase CreateEmbeddedSetCategoryPcrSpecial3(IRecSet recSet, bool isTelePort)
        {
            SetCategoryOpBase ret = null;
            if (recSet.Name == "DMR3SiteSelectionItems")
            {
                // Site selection items refer to systems, so the DMR3Systems top set is looked up
                // in the same document, from the configuration tree or the teleport tree to match
                // the current mode. It is then passed in with the SS_SYSTEM reference field name.
                var setType = "DMR3Systems";
                IRecSet topRecset = null;
                if (!isTelePort)
                {
                    topRecset = ConfigEditorUtility.GetConfigurationTopRecSet(recSet.Document, setType);
                }
                else { topRecset = ConfigEditorUtility.GetTelePortTopRecSet(recSet.Document, setType); }

                ret = new SetCategorySiteSelect(recSet, topRecset, "SS_SYSTEM", isTelePort);
            }
            else if (recSet.Name == "DMR3SiteSelectionSites")
            {
                var refFieldName = "DSS_SITE";
                // Site selection sites refer to DMR3Sites through DSS_SITE; the last constructor
                // argument is passed as null.
                ret = new SetCategorySiteSelectSite(recSet, "DMR3Sites", refFieldName, null);
            }
            else if (recSet.Name == "SiteAnnouncement")
            {
                ret = new SetCategorySiteAnnouncement(recSet);
            }
            else if (recSet.Name == "AdjacentSites")
            {
                ret = new SetCategoryAdjacentSites(recSet);
            }
            return ret;
        }

        /// <summary>
        /// Applies only to sets that ForceLoadSetMap reports as host sets. The map supplies the
        /// reference field name, the target set type and the extension field list. If the target
        /// top set is found, the category is built around it; otherwise the base embedded category
        /// is used. That call goes to base directly, so it does not re-enter the PCR chain.
        /// </summary>
        private SetCategoryOpBase CreateEmbeddedSetCategoryPcrSpecialHostSet(IRecSet recSet, bool isTelePort, bool isLockConfig)
        {
            SetCategoryOpBase ret = null;
            if (ForceLoadSetMap.GetInstance().IsHostSetType(recSet.Name, false))
            {
                var typeInfo = ForceLoadSetMap.GetInstance().GetTargetSetTypeInfo(recSet.Name);
                var refFieldName = typeInfo.ReffieldName;
                var setType = typeInfo.TargtSetType;
                var extensionFieldList = typeInfo.ExtensionFieldList;

                // Finds the target top set and decides whether it is weak-typed, using a different
                // source in teleport mode than in configuration mode.
                PrepareCreateEmbeddedSetCategoryPcrSpecialHostSet(recSet, isTelePort, setType, out IRecSet forceLoadRecSet, out bool isWeakType);
                if (forceLoadRecSet != null)
                {
                    ret = CreateEmbeddedSetCategoryPcrSpecialHostSetForceLoadRecSet(recSet, ret, refFieldName, extensionFieldList, forceLoadRecSet, isWeakType);
                }
                else
                {
                    ret = base.CreateEmbeddedSetCategory(recSet, isTelePort, isLockConfig);
                }
            }

            return ret;
        }

        /// <summary>
        /// Configuration mode looks up the target in the configuration tree and treats it as
        /// weak-typed when it has a non-empty WeakTypeFieldName. Teleport mode looks it up in the
        /// teleport tree and asks the editor operations singleton, passing the current PAC type.
        /// That query runs even when no teleport set is found, but the caller ignores isWeakType in
        /// that case.
        /// </summary>
        private static void PrepareCreateEmbeddedSetCategoryPcrSpecialHostSet(IRecSet recSet, bool isTelePort, string setType, out IRecSet forceLoadRecSet, out bool isWeakType)
        {
            if (!isTelePort)
            {
                forceLoadRecSet = ConfigEditorUtility.GetConfigurationTopRecSet(recSet.Document, setType);
                isWeakType = forceLoadRecSet != null && !string.IsNullOrEmpty(forceLoadRecSet.WeakTypeFieldName);
            }
            else
            {
                forceLoadRecSet = ConfigEditorUtility.GetTelePortTopRecSet(recSet.Document, setType);
                isWeakType = RMCBLLFactory.Get_EditorOperations_SingleInstance().IsWeakTypeSetForTopSetInSetMode(setType, ConfigEditorUtility.CurPacType);
            }
        }

        /// <summary>
        /// The only caller passes ret as null. Targets that are not weak-typed get a plain
        /// SetCategoryForceLoad. For weak-typed targets, ZoneItems first tries CanCBZoneLoad, which
        /// can return null, and then SetCategoryZone; every other weak-typed set gets
        /// SetCategoryWeakTypeForceLoad.
        /// </summary>
        private static SetCategoryOpBase CreateEmbeddedSetCategoryPcrSpecialHostSetForceLoadRecSet(IRecSet recSet, SetCategoryOpBase ret, string refFieldName, List<string> extensionFieldList, IRecSet forceLoadRecSet, bool isWeakType)
        {
            if (!isWeakType)
            {
                ret = new SetCategoryForceLoad(recSet, forceLoadRecSet, refFieldName, extensionFieldList);
            }
            else
            {
                if (recSet.Name.Equals("ZoneItems"))
                {
                    ret = SetCategoryCBZoneForceLoad.CanCBZoneLoad(recSet, forceLoadRecSet, refFieldName, extensionFieldList);
                    if (ret == null)
                    {
                        ret = new SetCategoryZone(recSet, forceLoadRecSet, refFieldName, extensionFieldList);
                    }
                }
                if (ret == null)
                {
                    ret = new SetCategoryWeakTypeForceLoad(recSet, forceLoadRecSet, refFieldName, extensionFieldList);
                }
            }

            return ret;
        }

        /// <summary>
        /// Final PCR fallback: a set with a non-empty WeakTypeFieldName gets the weak-type normal
        /// category. Otherwise null is returned and CreateEmbeddedSetCategory uses the base
        /// factory.
        /// </summary>
        private static SetCategoryOpBase CreateEmbeddedSetCategoryPcrSpecialWeakType(IRecSet recSet)
        {
            SetCategoryOpBase ret = null;
            if (!string.IsNullOrEmpty(recSet.WeakTypeFieldName))
            {
                ret = new SetCategoryWeakTypeNormal(recSet);
            }
            return ret;
        }

        /// <summary>
        /// Named top sets are checked before the weak-type test, and the weak-type test runs before
        /// DMR3Systems and DMR3Security, so a weak-typed DMR3Systems set gets
        /// SetCategoryWeakTypeNormal. The aggregator and server accessor are created on every call,
        /// though only the Security branch uses them.
        /// </summary>
        public override SetCategoryOpBase CreateNormalTopSetCategory(IRecSet recSet)
        {
            SetCategoryOpBase ret;
            var lazyeventagregator = new Lazy<IEventAggregator>(() => ServiceLocator.Current.GetInstance<IEventAggregator>());
            var serverAccessor = ServerAccessor.GetInstance(true, false);
            if (recSet.Name == "Security")
            {
                SetCategorySecurityNormal setCate = new SetCategorySecurityNormal(recSet, lazyeventagregator, serverAccessor);
                // Initialize is called right after construction; the other categories in this
                // method are returned straight from their constructors.
                setCate.Initialize();
                ret = setCate;
            }
            else if (recSet.Name == "MNISSecurity")
            {
                ret = new SetCategoryMNISSecurityNormal(recSet);
            }
            else if (recSet.Name == "Zone")
            {
                ret = new SetCategoryZoneNormalPcr(recSet);
            }
            else if (recSet.Name == "PCRContacts")
            {
                ret = new SetCategoryPcrContactsNormal(recSet);
            }
            else
            {
                if (!string.IsNullOrEmpty(recSet.WeakTypeFieldName))
                {
                    ret = new SetCategoryWeakTypeNormal(recSet);
                }
                else if (recSet.Name == "DMR3Systems")
                {
                    ret = new SetCategoryDmr3SystemsNormal(recSet);
                }
                else if (recSet.Name == "DMR3Security")
                {
                    ret = new SetCategoryDMR3SecurityNormal(recSet);
                }
                else
                {
                    ret = base.CreateNormalTopSetCategory(recSet);
                }
            }

            // Every result, base ones included, is marked as a configuration-mode top set and gets
            // sort support decided by its name.
            ret.IsTopSet = true;
            ret.TelePortMode = false;
            SetSortProperty(ret);
            // Sets that serve as force-load targets are not displayed as top sets;
            // CreateEmbeddedSetCategoryPcrSpecialHostSet builds embedded categories around them
            // instead.
            if (ForceLoadSetMap.GetInstance().IsTargetSetType(recSet.Name))
            {
                ret.IsDisplayAllowed = false;
            }
            return ret;
        }

        /// <summary>
        /// Teleport top categories are created from the set name alone. Security gets its teleport
        /// category only outside single mode; in single mode it goes on to the weak-type check and
        /// then to the base. The weak-type query runs before the DMR3Systems and DMR3SiteSelection
        /// checks, so a positive answer takes precedence over those names.
        /// </summary>
        public override SetCategoryOpBase CreateTelePortTopSetCategory(string setName)
        {
            SetCategoryOpBase ret;
            if (setName == "Security" && !RuntimeInfo.IsOperationModeSingle)
            {
                ret = new SetCategorySecurityTelePort();
            }
            else if (setName == "MNISSecurity")
            {
                ret = new SetCategoryMNISSecurityTelePort();
            }
            else if (RMCBLLFactory.Get_EditorOperations_SingleInstance().IsWeakTypeSetForTopSetInSetMode(
                            setName, ConfigEditorUtility.CurPacType))
            {
                ret = new SetCategoryWeakTypeTeleport();
            }
            else if (setName == "DMR3Systems")
            {
                ret = new SetCategoryDmr3SystemsTelePort();
            }
            else if (setName == "DMR3SiteSelection")
            {
                ret = new SetCategorySiteSelectTeleport();
            }
            else
            {
                ret = base.CreateTelePortTopSetCategory(setName);
            }
            // A new Guid is assigned on each call, so two calls for the same name give categories
            // with different IDs. Unlike the configuration path, no sort property is set here.
            ret.ID = System.Guid.NewGuid();
            ret.Name = setName;
            ret.IsTopSet = true;
            return ret;
        }

        /// <summary>
        /// Returns PCR list editors keyed by set name; most are given the reference field their
        /// list items point at. Names that match none of them go to the base factory.
        /// </summary>
        public override CollectionField CreateCollectionField(IRecSet recSet, bool isTelePort, bool isLockConfig)
        {
            if (recSet.Name == "ScanListItems")
            {
                // The scan list and digital RX group list editors each get a new
                // PcrMemberFlagExecutorFactory.
                return new PcrScanListEditor(recSet, isTelePort, new PcrMemberFlagExecutorFactory());
            }
            else if (recSet.Name == "DigitalRXGroupListItems")
            {
                return new PcrDigitalRXGroupListEditor(recSet, isTelePort, new PcrMemberFlagExecutorFactory());
            }
            else if (recSet.Name == "CapacityPlusRXGroupListItems")
            {
                return new MultiSelectionList_SingleRefField(recSet, isTelePort, "CAPPLUS_RXTG_UCLCOMP");
            }
            else if (recSet.Name == "DecoderDefinitionSelections")
            {
                return new MultiSelectionList_SingleRefField(recSet, isTelePort, "DecoderDefinitionReference");
            }
            else if (recSet.Name == "FlexibleCapacityPlusRXGroupListItems")
            {
                return new MultiSelectionList_SingleRefField(recSet, isTelePort, "FLEXIBLECAPPLUSRXTGDLL_LEDITEM");
            }
            else if (recSet.Name == "CapacityPlusDataListItems")
            {
                // The Capacity Plus data and voice lists take a zone-qualified field name, the
                // plain reference field, and a chain list containing ZP_PERSIT, the zone reference
                // also used by the ZoneItems ref fields.
                return new MultiSelectionList_MasterRefField(recSet, isTelePort, "DATAREVERT_PERSIT_Zone",
                    "DATAREVERT_PERSIT", new List<string>() { "ZP_PERSIT" });
            }
            else if (recSet.Name == "CapacityPlusVoiceListItems")
            {
                return new MultiSelectionList_CapacityPlustVoice(recSet, isTelePort, "TP_PERSIT_Zone",
                    "TP_PERSIT", new List<string>() { "ZP_PERSIT" });
            }
            else if (recSet.Name == "RoamListItems")
            {
                return new PcrRoamListEdit(recSet, isTelePort);
            }
            else if (recSet.Name == "AnnouncingSites")
            {
                return new MultiSelectionList_SingleRefField(recSet, isTelePort, "AS_ANN_SITE");
            }
            else if (recSet.Name == "AdjacentsSites")
            {
                return new PcrAdjacentSitesMultiSelectionList_SingleRefField(recSet, isTelePort, "ADJSITE");
            }
            else if (recSet.Name == "MenuOrderListItems")
            {
                // The menu order collection needs a set category, built through this factory's own
                // CreateEmbeddedSetCategory so the PCR rules and shared flags apply. The cast
                // throws InvalidCastException if the result is not a SetCategory.
                CollectionField mF = new MenuOrderListItemsCollection(recSet);
                mF.SetCategory = (SetCategory)CreateEmbeddedSetCategory(recSet, isTelePort, isLockConfig);
                return mF;
            }

            return base.CreateCollectionField(recSet, isTelePort, isLockConfig);
        }

        /// <summary>
        /// Starts from the base collection for the record and adds extra fields chosen by the
        /// record's set name; at most one branch runs. SetFieldsProperties runs last, over the
        /// whole collection including any added fields.
        /// </summary>
        public override FieldCollection CreateFieldCollection(IRecord record, bool isTelePort, bool isLockConfig)
        {
            FieldCollection fieldCollection = base.CreateFieldCollection(record, isTelePort, isLockConfig);

            if (record.RecSet.Name == "JobTicketsListItems")
            {
                // Each record-number call names the field that shows the number, an optional
                // format and a trailing number. Most sets pass no format and 1; number-key quick
                // contacts pass "{0}" and 0, and telegrams pass "Tel{0}" and 1.
                ConfigUIModelFactory.AddRecNumberField("JTSO_ACTSTSNUM", fieldCollection, record, null, 1);
            }
            else if (record.RecSet.Name == "OneTouchAccessItems")
            {
                ConfigUIModelFactory.AddRecNumberField("OTC_HEADER", fieldCollection, record, null, 1);
            }
            else if (record.RecSet.Name == "NumberKeyQuickContactAccessItems")
            {
                ConfigUIModelFactory.AddRecNumberField("PGK_HEADER", fieldCollection, record, "{0}", 0);
            }
            else if (record.RecSet.Name == "JobTicketsOptionsListItems")
            {
                ConfigUIModelFactory.AddRecNumberField("JTTOLDLL_POSITION", fieldCollection, record, null, 1);
            }
            else if (record.RecSet.Name == "JobTicketsTemplatesListItems")
            {
                ConfigUIModelFactory.AddRecNumberField("JTTDLL_POSITION", fieldCollection, record, null, 1);
            }
            else if (record.RecSet.Name == "ActionListItems")
            {
                ConfigUIModelFactory.AddRecNumberField("ALSF_INDX", fieldCollection, record, null, 1);
            }
            else if (record.RecSet.Name == "TelegramsListItems")
            {
                ConfigUIModelFactory.AddRecNumberField("S5ENCTELEGRAM_SYSALIAS", fieldCollection, record, "Tel{0}", 1);
            }
            else if (record.RecSet.Name == "SitesListItems")
            {
                ConfigUIModelFactory.AddRecNumberField("LRNS_LCPRPTRSTID", fieldCollection, record, null, 1);
            }
            else if (record.RecSet.Name == "MDCMessageListItems" || record.RecSet.Name == "MDCStatusListItems")
            {
                ConfigUIModelFactory.AddRecNumberField("POSITION", fieldCollection, record, null, 1);
            }
            else if (record.RecSet.Name == "ZoneItems")
            {
                // Zone items get pseudo fields for the set that their ZP_PERSIT reference targets.
                PopulateZoneChannel(record, fieldCollection, isTelePort, isLockConfig);
            }
            else
            {
                CreateFieldCollectionSpecial(record, isTelePort, isLockConfig, fieldCollection);
            }
            ConfigEditorUtility.SetFieldsProperties(fieldCollection, record.RecSet.Name);
            return fieldCollection;
        }

        /// <summary>
        /// Adds command and helper fields for a few set names or parents. The interaction factory,
        /// package management service and feature operation factory are resolved on every call,
        /// though only the DMR3Systems and Network branches use them.
        /// </summary>
        private static void CreateFieldCollectionSpecial(IRecord record, bool isTelePort, bool isLockConfig, FieldCollection fieldCollection)
        {
            var uiInteraction = InteractionFactory.GetInstance();
            var service = ServiceContainer.Instance.PackageManagementService;
            var featureService = RadioFeatureOperationFactory.GetInstance();
            if (record.RecSet.Name == "VoiceAnnouncement")
            {
                FieldBase setVoiceFileCmd = new SetVoiceFileCommand()
                {
                    Name = "SetVoiceFileCommand",
                    TelePortMode = isTelePort
                };

                fieldCollection.Add(setVoiceFileCmd);
                FieldBase clearVoiceFileCmd = new ClearVoiceFileCommand()
                {
                    Name = "ClearVoiceFileCommand",
                    TelePortMode = isTelePort
                };
        
                fieldCollection.Add(clearVoiceFileCmd);
            }
            else if (record.RecSet.Name == "ConventionalPersonality")
            {
                // Only this branch and the PCRContacts branch set IsEditable from isLockConfig;
                // the commands for voice announcements, DMR3Systems and Network leave IsEditable
                // unset.
                FieldBase copyValuesCmd = new CopyRxToTxValuesCommand()
                {
                    Name = "CopyValuesCommand",
                    TelePortMode = isTelePort,
                    IsEditable = isLockConfig
                };
                fieldCollection.Add(copyValuesCmd);

                FieldBase offSetField = new OffSetField()
                {
                    Name = "OffSet",
                    TelePortMode = isTelePort,
                    IsEditable = isLockConfig
                };

                fieldCollection.Add(offSetField);
            }
            else if (record.RecSet.Parent != null &&
                     record.RecSet.Parent.Parent != null &&
                     record.RecSet.Parent.Parent.Name == "PCRContacts")
            {
                // Matches records whose set has a grandparent named PCRContacts. The two Parent
                // checks keep top-level and first-level sets from causing a
                // NullReferenceException. The call type and call id fields come from static Make
                // methods that take the record.
                var field = PcrCallTypeField.Make(record);
                
                field.TelePortMode = isTelePort;
                field.IsEditable = isLockConfig;

                fieldCollection.Add(field);

                var cField = PcrCallIdField.Make(record);
                cField.TelePortMode = isTelePort;
                cField.IsEditable = isLockConfig;

                fieldCollection.Add(cField);
            }
            else if (record.RecSet.Name == "DMR3Systems")
            {
                FieldBase copySyssCmd = new CopySystemAccessKeyCommand()
                {
                    Name = "CopySystemAccessKeyCommand",
                    TelePortMode = isTelePort
                };

                fieldCollection.Add(copySyssCmd);

                FieldBase regenerateSysCmd = new RegenerateSystemAccessKeyCommand()
                {
                    Name = "RegenerateSystemAccessKeyCommand",
                    TelePortMode = isTelePort
                };

                fieldCollection.Add(regenerateSysCmd);


                // The QR code command is constructed with the UI interaction service; the copy and
                // regenerate commands are constructed without arguments.
                ShowSystemAccessKeyQRCodeCommand showSysCmd = new ShowSystemAccessKeyQRCodeCommand(uiInteraction)
                {
                    Name = "ShowSystemAccessKeyQRCodeCommand",
                    TelePortMode = isTelePort
                };

                fieldCollection.Add(showSysCmd);

            }
            else if (record.RecSet.Name == "Network")
            {
                // Import is given the interaction, package management and feature services; remove
                // is constructed without them.
                FieldBase wocCmd = new WoCFileImportCommand(uiInteraction, service, featureService)
                {
                    Name = "WoCFileImportCommand",
                    TelePortMode = isTelePort
                };

                fieldCollection.Add(wocCmd);
                FieldBase removeCmd = new WoCFileRemoveCommand()
                {
                    Name = "WoCFileRemoveCommand",
                    TelePortMode = isTelePort
                };

                fieldCollection.Add(removeCmd);
            }
        }

        /// <summary>
        /// Assigns false for every other name, so it also clears any earlier true value.
        /// </summary>
        private static void SetSortProperty(SetCategory setCategory)
        {
            setCategory.IsSortSupported = SupportSortedSetCategoryList.Contains(setCategory.Name);
        }

        /// <summary>
        /// Builds pseudo fields for a zone item from the set its ZP_PERSIT reference targets.
        /// listFields maps a target set name to pairs of field name and flag. Only
        /// ConventionalPersonality is registered: CP_CNVPERSALIAS with false and the other two
        /// fields with true.
        /// </summary>
        private void PopulateZoneChannel(IRecord record, FieldCollection fieldCol, bool isTelePort, bool isLockConfig)
        {

            // The cast throws InvalidCastException if the ZP_PERSIT entry is not an IRefField.
            IRefField refField = (IRefField)record["ZP_PERSIT"];

            Dictionary<string, List<KeyValuePair<string, bool>>> listFields = new Dictionary<string, List<KeyValuePair<string, bool>>>();
            List<KeyValuePair<string, bool>> pairs = new List<KeyValuePair<string, bool>>()
                                                 {
                                                     new KeyValuePair<string, bool>("CP_CNVPERSALIAS", false),
                                                     new KeyValuePair<string, bool>("CP_SCNROAMLISTIT", true),
                                                     new KeyValuePair<string, bool>("CP_CVFNLITEM", true),
                                                 };
            listFields.Add("ConventionalPersonality", pairs);
            pairs = new List<KeyValuePair<string, bool>>()
                                                 {
                                                     new KeyValuePair<string, bool>("TRKP_SLITEM",true),
                                                 };

            List<string> definitionSetsForPseudoField = new List<string>()
                                                 {
                                                     "CP_CNVPERSALIAS" , "CP_SCNROAMLISTIT" , "CP_CVFNLITEM"
                                                 };

            // The bag receives both mode flags, the reference field, the map and the three
            // definition field names. Its fields are appended in the order GetFieldList returns
            // them.
            MultiTypeTargetPeudoFieldsBag fieldsBag = new MultiTypeTargetPeudoFieldsBag(isTelePort, isLockConfig, refField, listFields, definitionSetsForPseudoField);
            foreach (FieldBase field in fieldsBag.GetFieldList())
            {
                fieldCol.Add(field);
            }
        }
    }
}
