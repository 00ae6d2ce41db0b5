/*
 * Declares conversions between BL documents and entity model radios, each carried as a Radio with
 * its Codeplug in one KeyValuePair. It covers generating new radios, loading a radio into a
 * document, turning a document back into a radio, and reading sync data, MVO arguments and version
 * upgrades.
 */
using System.Collections.Generic;
using BL.Core.Interface;
using BL.RadioDataHandler.Interface.DataContract;
using Pritatro.CommonCPS.Server.EntityModel;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace BL.Operations.Interface
{
    /// <summary>
    /// Moves radio data between the entity model (radio and codeplug) and BL documents
    /// (BL.Operations.RadioData_Operations).
    /// </summary>
    public interface IRadioData_Operations
    {
        KeyValuePair<Radio, Codeplug> GenerateNewEMRadioByAnotherRadio(KeyValuePair<Radio, Codeplug> selectEmRadio);

        KeyValuePair<Radio, Codeplug> GenerateDefaultEMRadioByMVO(SelectMVOArguments selectMVOArguments, ProductFamily productFamily);

        IBLDocument GetDocumentForOnlyRadioNode(KeyValuePair<Radio, Codeplug> emRadio, ProductFamily _productFamily, IList<string> appOptions = null);

        IBLDocument GetFullDocument_FromDBNodeAndRadio(Configuration config, RadioWithMismatchOptions radioToLoad, bool needAutoCorrect = false);

        /// <summary>
        /// EMRadioOnServer is a nullable pair, so null can be passed when there is no radio on the
        /// server.
        /// </summary>
        KeyValuePair<Radio, Codeplug> BLDocumentToEMRadio(IBLDocument docWithConfigAndRadio, KeyValuePair<Radio, Codeplug>? EMRadioOnServer);

        IBLDocument CopyRadioDataIntoDocument(IBLDocument docOfConfig, KeyValuePair<Radio, Codeplug> emRadio);

        /// <summary>
        /// appOptions defaults to null here and in GetDocumentForOnlyRadioNode, while
        /// LoadRadioIntoDocForConstruct requires it.
        /// </summary>
        void LoadRadioIntoDocument(IBLDocument docOfConfig, KeyValuePair<Radio, Codeplug> emRadio, IList<string> appOptions = null);

        void LoadRadioIntoDocForConstruct(IBLDocument docOfConfig, KeyValuePair<Radio, Codeplug> emRadio, IList<string> appOptions);

        SyncData GetSyncDataOfConfiguration(Configuration config, ProductFamily productFamily);

        MVOArgs GetMVOEntryFromRadio(KeyValuePair<Radio, Codeplug> EMRadio);

        Pritatro.CommonCPS.Server.GenericModel.ResultOfUpgradeCPVersion UpgradeCPVersion(Pritatro.CommonCPS.Server.GenericModel.InputOfUpgradeCPVersion inputOfUpgradeVersion);
    }
}
