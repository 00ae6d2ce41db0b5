/*
 * Carries radio data between radio/codeplug pairs and BL documents and gathers sync data from a
 * configuration or change log; PACRadioDataTransporter implements it over a PAC's handlers.
 */
using System.Collections.Generic;
using BL.Core.Interface;
using BL.RadioDataHandler.Interface.DataContract;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;

namespace BL.RadioDataTranporter.Interface
{
    /// <summary>
    /// A PAC's carrier of radio data between the entity model (radio, codeplug, configuration)
    /// and BL documents, and of the sync data taken from documents.
    /// </summary>
    public interface IRadioDataTransporter
    {
        KeyValuePair<Radio, Codeplug> GenerateNewEMRadioByAnotherRadio(KeyValuePair<Radio, Codeplug> selectEmRadio);

        /// <summary>
        /// With a null server radio, a new empty pair from the PAC's logic is filled and returned.
        /// </summary>
        KeyValuePair<Radio, Codeplug> BLDocument2EntityModel(IBLDocument docWithConfigAndRadio, KeyValuePair<Radio, Codeplug>? EMRadioOnServer);

        /// <summary>
        /// A record whose set has no sync map is left unchanged.
        /// </summary>
        void EntityModel2BLNode(KeyValuePair<Radio, Codeplug> emRadio, IRecord record);

        void RtoC_RadioSpecificFields_MultiInstanceInConfig(KeyValuePair<Radio, Codeplug> emRadio, IBLDocument docOfConfig);

        MultipleFieldsXML GetPCIFields(KeyValuePair<Radio, Codeplug> emRadio);

        /// <summary>
        /// A null option list gives an empty field dictionary.
        /// </summary>
        MVOArgs RetrieveMVOFromRadio(KeyValuePair<Radio, Codeplug> emRadio, List<string> fieldsOfOptions);

        void UpdateVersionAndTimingFieldsOfRadio_WhileNewDefault(IBLDocument docOfConfig);

        Configuration GetEmptyEMConfiguration(ProductFamily productFamily);

        bool IsSetTypeNeedSync(string setName);

        SyncData GetSyncDataFromConfiguration(IBLDocument docOfConfig, DataUsage dataUsageOption);

        /// <summary>
        /// A top record holding several changes gives one sync record, found by walking up from
        /// each changed record to its top set.
        /// </summary>
        SyncData GetSyncDataFromChangeLog(DocChangedLog changedLog, IBLDocument doc);

        SyncData_Record GenerateSyncDataFromBLRecord(IRecord topRecord, DataUsage dataUsageOption);
    }
}
