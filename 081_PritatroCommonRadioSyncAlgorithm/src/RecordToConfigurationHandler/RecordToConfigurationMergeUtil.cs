/*
 * Dispatches each sync record to the merge handler registered for its TargetEntityType. Handler
 * instances are created once in the static table and shared by every call. The handlers shown here
 * hold no fields, so sharing them carries no state from one call to the next; all merged data
 * lives in the dataSource the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.CompilerServices;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.Common.RadioSyncAlgorithm.RecordToConfigurationHandler
{
    /// <summary>
    /// Record To Configuration Merge Util
    /// </summary>
    internal static class RecordToConfigurationMergeUtil
    {
        /// <summary>
        /// One handler per supported sync data type. Codeplug and Radio both store a flat property
        /// dictionary, because RadioPropertiesHandler inherits CodeplugPropertiesHandler. A type
        /// missing from this table makes Merger throw.
        /// </summary>
        private static Dictionary<SyncDataTypes, IMergeHandler> handlers = new Dictionary<SyncDataTypes, IMergeHandler>()
        {
            { SyncDataTypes.Codeplug,             new CodeplugPropertiesHandler()},
            { SyncDataTypes.Radio,                new RadioPropertiesHandler()},
            { SyncDataTypes.APXRadioSystem,       new APXRadioSystemHandler()},
            { SyncDataTypes.APXDataProfile,       new APXDataProfileHandler()},
            { SyncDataTypes.LanguagePackData,     new LanguagePackDataHandler()},
            { SyncDataTypes.VoiceAnnouncementData,new VoiceAnnouncementDataHandler()},
            { SyncDataTypes.TextToSpeechData,     new TextToSpeechDataHandler()},
            { SyncDataTypes.ApkApplicationData,   new ApkApplicationDataHandler()},
            { SyncDataTypes.TELTERAApplicationShortcutData,   new TELTERAApplicationShortcutDataHandler()},
            { SyncDataTypes.PCRKey,               new PCRKeyHandler()},
            { SyncDataTypes.PCRRadioSystem,       new PCRRadioSystemHandler()},
            { SyncDataTypes.PCRPCRSiteSelection,  new PCRPCRSiteSelectionHandler()},
            { SyncDataTypes.FNE,                  new FNEMergeHandler()},
            { SyncDataTypes.Zone,                 new ZoneMergeHandler()},
            { SyncDataTypes.PCRDeviceCertificates,new PCRDeviceCertificatesMergeHandler()},
            { SyncDataTypes.CACertificatesData,   new CACertificatesDataHandler()},
            { SyncDataTypes.AstroTtsVoiceAnnouncementData, new AstroTtsVoiceAnnouncementDataHandler() },
            { SyncDataTypes.PCRBluetoothSensorData, new PCRBluetoothSensorDataHandler() },
            { SyncDataTypes.WoCConfigFileData, new WoCConfigFileDataHandler() }

        };

        /// <summary>
        /// Merger
        /// </summary>
        /// <param name="dataSource">Data Source</param>
        /// <param name="record">Record</param>
        /// <param name="parentUuid">Data Source UUID</param>
        internal static void Merger(Dictionary<SyncDataTypes, Object> dataSource, SyncRecordShell record, Guid? parentUuid = null)
        {
            IMergeHandler mergeHandler;
            // Without parentUuid the handler's own Merger runs. With one, MergerWithParent runs
            // instead, and in the base class that does nothing unless a handler overrides it.
            if (handlers.TryGetValue(record.TargetEntityType, out mergeHandler))
            {
                mergeHandler.Merger(dataSource, record, parentUuid);
            }
            else {
                // The message is formatted with the invariant culture and names the unsupported
                // type.
                throw new LegacyCommonException(CommonErrorCode.CommonImportSyncTypeNotSupported, string.Format(CultureInfo.InvariantCulture, "Sync Data type :{0} was not supported by current system! ", record.TargetEntityType.ToString()));
            }
        }

    }

}
