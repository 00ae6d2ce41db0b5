namespace TALVINOR.RadioDataOperation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BL.Core.Interface;
    using BL.RadioDataHandler;
    using BL.RadioDataHandler.Interface;
    using Pritatro.Common.LegacyCustomException;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;

    /// <summary>
    /// virtualRadioModel CfsModelType
    /// </summary>
    public class CE_VirtualRadioModel_CfsModelType : CE_Base_OneWay
    {
        /// <summary>
        /// Initializes a new instance of the CE_VirtualRadioModel_CfsModelType class.
        /// </summary>
        /// <param name="ce_Creater">CE_Creater Instance</param>
        /// <param name="thisMapOfSyncItem">MapOfSyncItem Instance</param>
        public CE_VirtualRadioModel_CfsModelType(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        /// <summary>
        /// Generate value to EM
        /// </summary>
        /// <param name="blNodes">BL nodes that related to entity model data</param>
        /// <returns>Value convert from BL to EM</returns>
        /// <exception cref="ArgumentNullException">Exception when Parameters are not correct</exception>
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            if (blNodes == null || !blNodes.Any())
            {
                // A null or empty list throws, although the model type comes from the document,
                // not from the node's value.
                throw new ArgumentNullException(nameof(blNodes));
            }

            SyncDataUtility.AssertOnlyOne(blNodes);

            // The model type is derived from the whole document and cast to int for the entity
            // model.
            return (int)ConverterUtil.PopulateFeatureSupportedModelType(blNodes[0].Document);
        }
    }
}
