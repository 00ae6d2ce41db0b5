/*
 * The steps of one PAC that PACRadioDataTransporter calls: empty entity model objects, MVO and PCI
 * field reads, version field updates and a record's sync data.
 */
using System.Collections.Generic;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;

namespace BL.RadioDataHandler.Interface
{
    /// <summary>
    /// A PAC's own steps of the data sync between the BL documents and the entity model.
    /// </summary>
    public interface IPACSpecialLogic
    {
        Configuration EmptyEMConfiguration(ProductFamily productFamily);

        /// <summary>
        /// The pair holds the radio as key and its codeplug as value; the transporter fills a new
        /// one when no server radio is given.
        /// </summary>
        KeyValuePair<Radio, Codeplug> EmptyEMRadio();

        void UpdateVersionAndTimingFieldsOfRadio_WhileNewDefault(IBLDocument Doc_C_R_MVO);

        void SetCFSProperty(KeyValuePair<Radio, Codeplug> emRadio, OptionsCollection options);

        MVOEntry RetrievePureMVOFromRadio(KeyValuePair<Radio, Codeplug> emRadio);

        MVOEntry RetrievePureMVOForFlashport(KeyValuePair<Radio, Codeplug> emRadio, OptionsCollection optionsCollection, string codeplugVersion);

        MultipleFieldsXML GetPCIFields(KeyValuePair<Radio, Codeplug> emRadio);

        /// <summary>
        /// The transporter passes its own CE creater and sync map handler here and leaves out a
        /// null result.
        /// </summary>
        SyncData_Record GenerateSyncDataFromBLRecord(IRecord TopRecord, DataUsage DataUsageOption, ICE_Creater _CE_Creater, ISyncMapHandler _SyncMapHandler);
    }
}
