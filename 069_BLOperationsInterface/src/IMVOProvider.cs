/*
 * Declares the model, version and option lookups and the document operations of the MVO provider
 * that the kernel container registers. The lookups narrow step by step, from product family to
 * version, product identifier, model number and options. The document methods read, compute or
 * apply an MVO on an IBLDocument.
 */
using System;
using System.Collections.Generic;
using BL.Constructor.Interface;
using BL.Core.Interface;
using BL.RadioDataHandler.Interface.DataContract;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace BL.Operations.Interface
{
    /// <summary>
    /// Model, version and option (MVO) queries of a product family and applying an MVO to a
    /// document (BL.Operations.MVOProvider).
    /// </summary>
    public interface IMVOProvider
    {
        /// <summary>
        /// Maps each product family to System.Version values, while GetSupportedVersions returns
        /// BLVersion, the type the narrower lookups take.
        /// </summary>
        Dictionary<ProductFamily, IList<Version>> GetProductFamilyVersionsMap();

        IList<BLVersion> GetSupportedVersions(ProductFamily productFamily);

        IList<string> GetProductIdentifierList(ProductFamily productFamily, BLVersion version, RegionName region);

        /// <summary>
        /// Needs a product identifier string, the kind GetProductIdentifierList returns, besides
        /// the family, version and region.
        /// </summary>
        IList<string> GetModelNumberList(ProductFamily productFamily, BLVersion version, string productIdentifier, RegionName region);

        OptionsCollection GetAvailableOptionsCollection(ProductFamily productFamily, BLVersion version, string modelNumber, RegionName region, DeviceInfo devInfo);

        /// <summary>
        /// Rebuilds an options collection from serialized text with no version, model, region or
        /// device info, unlike GetAvailableOptionsCollection.
        /// </summary>
        OptionsCollection GetOptionsCollection(ProductFamily productFamily, string serializedOptions);

        void SetApplicationLicenses(IList<string> appLicensesID);

        List<RadioFeatureSet> CaculateMismatch(OptionMismatchCheckArg arg, PACType pacType);

        List<int> GetConfigurationOptions(IBLDocument doc);

        List<int> CalculateConfigurationOptions(IBLDocument doc);

        MVOEntry GetMVOEntryFromBLDocument(IBLDocument doc);

        /// <summary>
        /// In both apply methods actionType defaults to ActionTypes.None, and each returns an
        /// IBLDocument.
        /// </summary>
        IBLDocument ApplyMVO(IBLDocument doc, MVOArgs mvoArgs, ActionTypes actionType = ActionTypes.None);

        IBLDocument ApplyMVOWithoutInEditMode(IBLDocument doc, MVOArgs mvoArgs, ActionTypes actionType = ActionTypes.None);

        MVOEntry ConvertPCIFieldsToOptions(PACType pacType, MVOEntry mvoEntry, Dictionary<string, string> fieldsOfOptions);

        void SetVirtualRadioOptionsFields_PCI(Dictionary<string, string> Fields_OfOptions, IBLDocument DocResult);

        /// <summary>
        /// Two overloads give the minimum options per record: one from a document's change log, the
        /// other from a list of top records.
        /// </summary>
        Dictionary<IRecord, OptionsCollection> EvalutationMinimumOptionPerRecord(PACType pacType, DocChangedLog changedLog);

        Dictionary<IRecord, OptionsCollection> EvalutationMinimumOptionPerRecord(PACType curPac, IList<IRecord> topRecords);
    }
}
