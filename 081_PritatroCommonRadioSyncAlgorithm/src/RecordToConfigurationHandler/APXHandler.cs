/*
 * Merge handlers that turn one sync record's field items into entries of the shared dataSource
 * dictionary, which is keyed by sync data type. The APX radio system and data profile handlers
 * find or create a per-type dictionary of entities keyed by record Uuid, then set each field
 * through an accessor built for the entity type. The language pack, APK and TTS announcement
 * handlers flatten nested field item lists into one list per record and add it through
 * MergeRecordEntries, so earlier records of the type stay. The voice announcement and
 * text-to-speech handlers replace their entries instead, and the result of the voice announcement
 * handler depends on whether text-to-speech data was merged first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.Common.LegacyCustomException;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Pritatro.Common.RadioSyncAlgorithm.RecordToConfigurationHandler
{
    /// <summary>
    /// APXRadioSystem Handler
    /// </summary>
    internal class APXRadioSystemHandler : IMergeHandler
    {
        internal override void Merger(Dictionary<SyncDataTypes, object> dataSource, SyncRecordShell record)
        {
            Dictionary<Guid, APXRadioSystem> container = null;
            object tempValue;
            // A missing key and a stored null value both lead to a new dictionary, which is stored
            // under the record's type so that later records reuse it.
            if (dataSource.TryGetValue(record.TargetEntityType, out tempValue) && tempValue!=null)
            {
                container = tempValue as Dictionary<Guid, APXRadioSystem>;
            }
            else
            {
                container = new Dictionary<Guid, APXRadioSystem>();
                dataSource[record.TargetEntityType] = container;
            }

            APXRadioSystem destEntity;

            // A Uuid seen before reuses its entity, so a later record with the same Uuid
            // overwrites only the fields it carries and keeps the others.
            if (!container.TryGetValue(record.RecordUuid, out destEntity))
            {
                destEntity = new APXRadioSystem();
                container.Add(record.RecordUuid, destEntity);
            }

            if (record.FieldItems != null)
            {
                // Each field item is written to destEntity by its FieldID, in list order. If one
                // record repeats a FieldID, the value of its last item is the one set last.
                var entityAccessor = AccessorFactory.BuildAccessor<APXRadioSystem>();

                foreach (SyncData_FieldItem item in record.FieldItems)
                {
                    entityAccessor.SetValue(destEntity, item.FieldID, item.FieldValue);
                }
            }
        }
    }

    /// <summary>
    /// APXDataProfile Handler
    /// </summary>
    internal class APXDataProfileHandler : IMergeHandler
    {
        /// <summary>
        /// Same find-or-create and field-setting steps as APXRadioSystemHandler, applied to
        /// APXDataProfile entities.
        /// </summary>
        internal override void Merger(Dictionary<SyncDataTypes, object> dataSource, SyncRecordShell record)
        {
            Dictionary<Guid, APXDataProfile> container = null;
            object tempValue;
            if (dataSource.TryGetValue(record.TargetEntityType, out tempValue) && tempValue!=null)
            {
                container = tempValue as Dictionary<Guid, APXDataProfile>;
            }
            else
            {
                container = new Dictionary<Guid, APXDataProfile>();
                dataSource[record.TargetEntityType] = container;
            }

            APXDataProfile destEntity;

            if (!container.TryGetValue(record.RecordUuid, out destEntity))
            {
                destEntity = new APXDataProfile();
                container.Add(record.RecordUuid, destEntity);
            }

            if (record.FieldItems != null)
            {
                var entityAccessor = AccessorFactory.BuildAccessor<APXDataProfile>();

                foreach (SyncData_FieldItem item in record.FieldItems)
                {
                    entityAccessor.SetValue(destEntity, item.FieldID, item.FieldValue);
                }
            }
        }
    }

    /// <summary>
    /// Language Pack Data Handler
    /// </summary>
    internal class LanguagePackDataHandler : IMergeHandler
    {
        /// <summary>
        /// Adds this record's entry to the LanguagePackData container, so every LanguagePackData
        /// record merged remains.
        /// </summary>
        internal override void Merger(Dictionary<SyncDataTypes, object> dataSource, SyncRecordShell record)
        {
            // Holds only this record's entry; MergeRecordEntries at the end folds it into the
            // shared container for the type.
            Dictionary<Guid, List<LanguageSettingDesc>> container = new Dictionary<Guid, List<LanguageSettingDesc>>();
            List<LanguageSettingDesc> list = new List<LanguageSettingDesc>();
            if (record.FieldItems != null)
            {
                var entityAccessor = AccessorFactory.BuildAccessor<LanguageSettingDesc>();

                foreach (SyncData_FieldItem allItemString in record.FieldItems)
                {
                    // Values are three levels deep. Each top-level item holds a list of items, one
                    // per LanguageSettingDesc, and each of those holds the field items set on it.
                    // For example, one top-level item holding two inner items yields two entries
                    // in list.
                    foreach (SyncData_FieldItem item in allItemString.FieldValue as List<SyncData_FieldItem>)
                    {
                        LanguageSettingDesc tt = new LanguageSettingDesc();

                        foreach (SyncData_FieldItem i in item.FieldValue as List<SyncData_FieldItem>)
                        {
                            entityAccessor.SetValue(tt, i.FieldID, i.FieldValue);
                        }
                        list.Add(tt);
                    }

                }
            }
            // A record with no field items still adds its Uuid, with an empty list.
            container.Add(record.RecordUuid, list);

            MergeRecordEntries(dataSource, SyncDataTypes.LanguagePackData, container);
        }
    }

    /// <summary>
    /// VoiceAnnouncementData Handler
    /// </summary>
    internal class VoiceAnnouncementDataHandler : IMergeHandler
    {
        /// <summary>
        /// Collects the string form of every third-level field value into one list. It then
        /// replaces the whole VoiceAnnouncementData entry with a dictionary that holds only this
        /// record, so earlier records of this type do not remain.
        /// </summary>
        internal override void Merger(Dictionary<SyncDataTypes, object> dataSource, SyncRecordShell record)
        {
            Dictionary<Guid, List<string>> container = new Dictionary<Guid, List<string>>();
            List<string> stringList = new List<string>();
            if (record.FieldItems != null)
            {
               
                foreach (SyncData_FieldItem allItemString in record.FieldItems)
                {
                    // A top-level item whose value is not a field item list is skipped.
                    var secondItem = (allItemString.FieldValue as List<SyncData_FieldItem>);
                    if (secondItem != null)
                    {
                        foreach (SyncData_FieldItem item in secondItem)
                        {
                            foreach (SyncData_FieldItem i in (item.FieldValue as List<SyncData_FieldItem>))
                            {
                                // Values become strings, so the values "A" and 3 are stored as "A"
                                // and "3".
                                stringList.Add(i.FieldValue.ToString());
                            }
                        }
                    }
                }
            }

            // TextToSpeechDataHandler stores a non-null dictionary for every record it merges,
            // even when the phrase id is null. So this is true whenever a text-to-speech record
            // was merged earlier into this dataSource, and merge order decides which branch runs.
            bool isTTSPhraseMap = false;
            if (dataSource.ContainsKey(SyncDataTypes.TextToSpeechData)&& dataSource[SyncDataTypes.TextToSpeechData]!=null)
            {
                isTTSPhraseMap = true;
            }

            if (isTTSPhraseMap)
            {
                // When text-to-speech data exists, the collected strings are dropped and the
                // record keeps an empty list.
                container.Add(record.RecordUuid, new List<string>());
            }
            else
            {
                container.Add(record.RecordUuid, stringList);
            }

            // Replaces the entry rather than merging it, so only the last voice announcement
            // record merged stays.
            if (dataSource.ContainsKey(SyncDataTypes.VoiceAnnouncementData))
            {
                dataSource[SyncDataTypes.VoiceAnnouncementData] = container;
            }
            else
            {
                dataSource.Add(SyncDataTypes.VoiceAnnouncementData, container);
            }
        }
    }

    /// <summary>
    /// Astro TTS Voice Announcement Data Handler
    /// </summary>
    internal class TTSVoiceAnnouncementDataHandler : IMergeHandler
    {
        /// <summary>
        /// Flattens strings the same way as VoiceAnnouncementDataHandler, but skips the
        /// text-to-speech check. The result is merged into AstroTtsVoiceAnnouncementData, so
        /// earlier records remain.
        /// </summary>
        internal override void Merger(Dictionary<SyncDataTypes, object> dataSource, SyncRecordShell record)
        {
            var container = new Dictionary<Guid, List<string>>();
            List<string> stringList = new List<string>();
            if (record.FieldItems != null)
            {
              
                foreach (SyncData_FieldItem allItemString in record.FieldItems)
                {
                    if (allItemString.FieldValue is List<SyncData_FieldItem> syncDataFieldItemList)
                    {
                        foreach (SyncData_FieldItem item in syncDataFieldItemList)
                        {
                            foreach (SyncData_FieldItem i in (item.FieldValue as List<SyncData_FieldItem>))
                            {
                                stringList.Add(i.FieldValue.ToString());
                            }
                        }
                    }
                }
            }

            container.Add(record.RecordUuid, stringList);

            MergeRecordEntries(dataSource, SyncDataTypes.AstroTtsVoiceAnnouncementData, container);
        }

    }

    /// <summary>
    /// Text To Speech Data Handler
    /// </summary>
    internal class TextToSpeechDataHandler : IMergeHandler
    {
        internal override void Merger(Dictionary<SyncDataTypes, object> dataSource, SyncRecordShell record)
        {
            var container = new Dictionary<Guid, List<string>>();
            string ttsPhraseId = null;

            if (record.FieldItems != null)
            {
                foreach (SyncData_FieldItem allItemString in record.FieldItems)
                {
                    // Each pass overwrites ttsPhraseId, so only the last top-level item decides
                    // the result. For example, the items "a_b" then "ab" end with null.
                    ttsPhraseId = allItemString.FieldValue as string;
                    // A null or non-string value makes ttsPhraseId null, which then stays null.
                    if(ttsPhraseId == null || !ttsPhraseId.Contains("_")) { ttsPhraseId = null; }
                }
            }

            // Replaces the entry on every record, even when the id is null, so a later
            // VoiceAnnouncementDataHandler call on this dataSource drops its strings.
            dataSource[SyncDataTypes.TextToSpeechData] = new Dictionary<Guid, string>() { { record.RecordUuid, ttsPhraseId } };
            if (ttsPhraseId != null)
            {
                // With a phrase id that contains an underscore, the voice announcement entry is
                // replaced by this record's Uuid mapped to an empty list.
                container = new Dictionary<Guid, List<string>>() { { record.RecordUuid, new List<string>() } };
                if (dataSource.ContainsKey(SyncDataTypes.VoiceAnnouncementData))
                {
                    dataSource[SyncDataTypes.VoiceAnnouncementData] = container;
                }
                else
                {
                    dataSource.Add(SyncDataTypes.VoiceAnnouncementData, container);
                }
            }
        }
    }


    /// <summary>
    /// Apk Application Data Handler
    /// </summary>
    internal class ApkApplicationDataHandler : IMergeHandler
    {
        /// <summary>
        /// Same three-level shape and per-record entry as LanguagePackDataHandler, so every
        /// ApkApplicationData record remains.
        /// </summary>
        internal override void Merger(Dictionary<SyncDataTypes, object> dataSource, SyncRecordShell record)
        {
            Dictionary<Guid, List<ApkApplicationDesc>> container = new Dictionary<Guid, List<ApkApplicationDesc>>();
            List<ApkApplicationDesc> list = new List<ApkApplicationDesc>();
            if (record.FieldItems != null)
            {
                var entityAccessor = AccessorFactory.BuildAccessor<ApkApplicationDesc>();

                foreach (SyncData_FieldItem allItemString in record.FieldItems)
                {
                    foreach (SyncData_FieldItem item in allItemString.FieldValue as List<SyncData_FieldItem>)
                    {
                        ApkApplicationDesc tt = new ApkApplicationDesc();

                        foreach (SyncData_FieldItem i in item.FieldValue as List<SyncData_FieldItem>)
                        {
                            entityAccessor.SetValue(tt, i.FieldID, i.FieldValue);
                        }
                        list.Add(tt);
                    }

                }
            }
            // A record with no field items still adds its Uuid, with an empty list.
            container.Add(record.RecordUuid, list);

            MergeRecordEntries(dataSource, SyncDataTypes.ApkApplicationData, container);
        }
    }

}
