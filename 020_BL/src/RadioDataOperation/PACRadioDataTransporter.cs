using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BL.Core.Interface;
using BL.MapOfSyncProperties;
using BL.RadioDataHandler;
using BL.RadioDataHandler.Interface;
using BL.RadioDataHandler.Interface.DataContract;
using BL.RadioDataTranporter.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;

namespace BL.RadioDataOperation
{
    /// <summary>
    /// A PAC's radio data transporter, built on the PAC's own handlers: its sync map (which BL
    /// fields map to which entity model properties), its CE creater (the converters the map names)
    /// and its PAC special logic (empty entities, MVO, version fields, record sync data).
    /// A map item's property is looked up on the radio for EmType Radio, else on the codeplug
    /// first; items whose property neither entity has are skipped.
    /// </summary>
    public class PACRadioDataTransporter : IRadioDataTransporter
    {
        private const string RadiosSetName = "Radios";
        private const string GeneralSettingsSetName = "GeneralSettings";
        private const string VirtualRadioModelSetName = "VirtualRadioModel";

        private readonly BaseSyncMapHandler syncMapHandler;
        private readonly ICE_Creater ceCreater;
        private readonly IPACSpecialLogic pacSpecialLogic;

        public PACRadioDataTransporter(BaseSyncMapHandler syncMapHandler, ICE_Creater ceCreater, IPACSpecialLogic pacSpecialLogic)
        {
            this.syncMapHandler = syncMapHandler;
            this.ceCreater = ceCreater;
            this.pacSpecialLogic = pacSpecialLogic;
        }

        /// <summary>
        /// A new pair of the PAC's entity types with the model, family, region, version and options
        /// of the given radio and the values of the sync map's radio convert items; identity
        /// (serial number, UUIDs) is not copied.
        /// </summary>
        public KeyValuePair<Radio, Codeplug> GenerateNewEMRadioByAnotherRadio(KeyValuePair<Radio, Codeplug> selectEmRadio)
        {
            var newRadio = pacSpecialLogic.EmptyEMRadio();
            newRadio.Key.ModelNumber = selectEmRadio.Key.ModelNumber;
            newRadio.Key.ProductFamily = selectEmRadio.Key.ProductFamily;
            newRadio.Key.RegionName = selectEmRadio.Key.RegionName;
            newRadio.Value.CodeplugVersion = selectEmRadio.Value.CodeplugVersion;
            newRadio.Value.FirmwareVersion = selectEmRadio.Value.FirmwareVersion;
            newRadio.Value.CFS = selectEmRadio.Value.CFS;
            foreach (MapOfSyncItem item in syncMapHandler.Search_RadioConvert_Items())
            {
                var source = FindEMProperty(selectEmRadio, item);
                var target = FindEMProperty(newRadio, item);
                if (source.Key != null && target.Key != null && target.Value.CanWrite)
                {
                    SetEMValue(target, source.Value.GetValue(source.Key));
                }
            }
            return newRadio;
        }

        /// <summary>
        /// Writes the radio node, the general settings record and the model record (model and
        /// region, which the radio's MVO is read back from) of the document back into the
        /// server's radio, or into a new empty one, with the document's family and version.
        /// </summary>
        public KeyValuePair<Radio, Codeplug> BLDocument2EntityModel(IBLDocument docWithConfigAndRadio, KeyValuePair<Radio, Codeplug>? EMRadioOnServer)
        {
            var emRadio = EMRadioOnServer ?? pacSpecialLogic.EmptyEMRadio();
            emRadio.Key.ProductFamily = (int)docWithConfigAndRadio.ProductLine;
            emRadio.Value.CodeplugVersion = docWithConfigAndRadio.CodeplugVersion;
            BLNode2EntityModel(docWithConfigAndRadio.CurRadio, emRadio);
            BLNode2EntityModel(docWithConfigAndRadio.Root?.GetRecSetOfTopLevel(GeneralSettingsSetName)?.FirstOrDefault(), emRadio);
            BLNode2EntityModel(docWithConfigAndRadio.Root?.GetRecSetOfTopLevel(VirtualRadioModelSetName)?.FirstOrDefault(), emRadio);
            return emRadio;
        }

        public void EntityModel2BLNode(KeyValuePair<Radio, Codeplug> emRadio, IRecord record)
        {
            MapOfOneTypeOfRecset map = syncMapHandler.Search_MapOfOneRecSet(record.RecSet.Name);
            if (map == null)
                return;

            foreach (MapOfSyncItem item in map.ItemsList)
            {
                var emProperty = FindEMProperty(emRadio, item);
                List<INode> children = SyncDataUtility.GetChildren(record, item);
                if (emProperty.Key == null || !children.Any())
                    continue;

                ceCreater.CreateFieldValueConverter(item)
                    .ConvertFromEM2BL(emProperty.Value.GetValue(emProperty.Key), children, emProperty.Key);
            }
        }

        /// <summary>
        /// Every record of the sets whose map needs radio specific fields synced back (sets that
        /// hold several instances in the configuration) gets the radio's values.
        /// </summary>
        public void RtoC_RadioSpecificFields_MultiInstanceInConfig(KeyValuePair<Radio, Codeplug> emRadio, IBLDocument docOfConfig)
        {
            foreach (MapOfOneTypeOfRecset map in syncMapHandler.Search_MapOfRecSetList_ContainsRadioSpecific())
            {
                IRecSet recSet = docOfConfig.Root.GetRecSetOfTopLevel(map.BLRecSetName);
                foreach (IRecord record in recSet?.ToList() ?? new List<IRecord>())
                {
                    EntityModel2BLNode(emRadio, record);
                }
            }
        }

        public MultipleFieldsXML GetPCIFields(KeyValuePair<Radio, Codeplug> emRadio)
        {
            return pacSpecialLogic.GetPCIFields(emRadio);
        }

        /// <summary>
        /// The radio's pure MVO entry with the values of the asked option fields that the radio's
        /// PCI fields hold, as text.
        /// </summary>
        public MVOArgs RetrieveMVOFromRadio(KeyValuePair<Radio, Codeplug> emRadio, List<string> fieldsOfOptions)
        {
            var fields = new Dictionary<string, string>();
            MultipleFieldsXML pciFields = pacSpecialLogic.GetPCIFields(emRadio);
            foreach (string name in fieldsOfOptions ?? new List<string>())
            {
                object value = pciFields?.GetValue(name);
                if (value != null)
                {
                    fields[name] = value.ToString();
                }
            }
            return new MVOArgs { MvoEntry = pacSpecialLogic.RetrievePureMVOFromRadio(emRadio), Fields_OfOptions = fields };
        }

        public void UpdateVersionAndTimingFieldsOfRadio_WhileNewDefault(IBLDocument docOfConfig)
        {
            pacSpecialLogic.UpdateVersionAndTimingFieldsOfRadio_WhileNewDefault(docOfConfig);
        }

        public Configuration GetEmptyEMConfiguration(ProductFamily productFamily)
        {
            return pacSpecialLogic.EmptyEMConfiguration(productFamily);
        }

        public bool IsSetTypeNeedSync(string setName)
        {
            return syncMapHandler.IfRecSetContainsNeedSyncData(setName);
        }

        /// <summary>
        /// The sync data of every record of the document's top sets that are neither virtual nor
        /// radio specific and whose map has items of the data usage asked for.
        /// </summary>
        public SyncData GetSyncDataFromConfiguration(IBLDocument docOfConfig, DataUsage dataUsageOption)
        {
            var syncData = new SyncData { ConfigUuid = docOfConfig.CurConfiguration?.UUID };
            foreach (IRecSet topSet in docOfConfig.GetTopSetList().Where(set => !set.IsVirtual && !set.IsRadioSpecific))
            {
                if (!syncMapHandler.IfRecSetContainsNeedSyncData(topSet.Name, dataUsageOption))
                    continue;

                foreach (IRecord record in topSet)
                {
                    AddSyncRecord(syncData.RecordsOfOneWholeConfiguration, record, dataUsageOption);
                }
            }
            return syncData;
        }

        /// <summary>
        /// The sync data of the top records that hold an added, selected, unselected or changed
        /// record or a changed refer field, once each, where their set needs sync. Deleted records
        /// are no longer in the document and give none.
        /// </summary>
        public SyncData GetSyncDataFromChangeLog(DocChangedLog changedLog, IBLDocument doc)
        {
            var syncData = new SyncData { ConfigUuid = doc.CurConfiguration?.UUID };
            IEnumerable<IRecord> changed = changedLog.AddRecods.Values
                .Concat(changedLog.SelectRecords.Values)
                .Concat(changedLog.UnSelectRecords.Values)
                .Concat(changedLog.ValueChangeRecords.Values)
                .Concat(changedLog.OrderChangedRecords.Values)
                .Concat(changedLog.ReferChangedFields.Select(field => field.Parent as IRecord));
            var done = new HashSet<string>();
            foreach (IRecord record in changed)
            {
                IRecord topRecord = record;
                while (topRecord != null && topRecord.RecSet.RecSetType != SetType.TopSet)
                {
                    topRecord = topRecord.RecSet.Parent as IRecord;
                }
                if (topRecord == null || !done.Add(topRecord.UUID)
                    || !syncMapHandler.IfRecSetContainsNeedSyncData(topRecord.RecSet.Name))
                    continue;

                AddSyncRecord(syncData.ModifiedRecords, topRecord, DataUsage.SyncEMOperation);
            }
            return syncData;
        }

        public SyncData_Record GenerateSyncDataFromBLRecord(IRecord topRecord, DataUsage dataUsageOption)
        {
            return pacSpecialLogic.GenerateSyncDataFromBLRecord(topRecord, dataUsageOption, ceCreater, syncMapHandler);
        }

        private void AddSyncRecord(List<SyncData_Record> records, IRecord topRecord, DataUsage dataUsageOption)
        {
            SyncData_Record syncRecord = GenerateSyncDataFromBLRecord(topRecord, dataUsageOption);
            if (syncRecord != null)
            {
                records.Add(syncRecord);
            }
        }

        private void BLNode2EntityModel(IRecord record, KeyValuePair<Radio, Codeplug> emRadio)
        {
            MapOfOneTypeOfRecset map = record == null ? null : syncMapHandler.Search_MapOfOneRecSet(record.RecSet.Name);
            if (map == null)
                return;

            foreach (MapOfSyncItem item in map.ItemsList)
            {
                var emProperty = FindEMProperty(emRadio, item);
                List<INode> children = SyncDataUtility.GetChildren(record, item);
                if (emProperty.Key == null || !emProperty.Value.CanWrite || !children.Any())
                    continue;

                SetEMValue(emProperty, ceCreater.CreateFieldValueConverter(item).ConvertFromBL2EM(children));
            }
        }

        private static KeyValuePair<object, PropertyInfo> FindEMProperty(KeyValuePair<Radio, Codeplug> emRadio, MapOfSyncItem item)
        {
            object[] entities = item.EmType == SyncDataTypes.Radio
                ? new object[] { emRadio.Key, emRadio.Value }
                : new object[] { emRadio.Value, emRadio.Key };
            foreach (object entity in entities)
            {
                PropertyInfo property = entity?.GetType().GetProperty(item.PropertyInfoName ?? string.Empty);
                if (property != null)
                {
                    return new KeyValuePair<object, PropertyInfo>(entity, property);
                }
            }
            return default(KeyValuePair<object, PropertyInfo>);
        }

        /// <summary>
        /// A value of another type than the property's is converted to it (a nullable property
        /// to its underlying type).
        /// </summary>
        private static void SetEMValue(KeyValuePair<object, PropertyInfo> emProperty, object value)
        {
            Type type = Nullable.GetUnderlyingType(emProperty.Value.PropertyType) ?? emProperty.Value.PropertyType;
            if (value != null && !type.IsInstanceOfType(value))
            {
                value = type.IsEnum ? Enum.Parse(type, value.ToString()) : Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
            }
            emProperty.Value.SetValue(emProperty.Key, value);
        }
    }
}
