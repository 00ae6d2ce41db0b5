namespace TALVINOR.RadioDataOperation
{
    using System.Collections.Generic;
    using System.Linq;
    using BL.ConfigurationEditor.SpecialOperations;
    using BL.Core.Interface;
    using BL.RadioDataHandler;
    using BL.RadioDataHandler.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using TALVINOR.RadioFeatures.Utility;

    /// <summary>
    /// Radio Data handler plugin for PCR Radio Features.
    /// </summary>
    public class CE_Radios_RadioFeatures : CE_Base_OneWay
    {
        /// <summary>
        /// Initializes a new instance of the CE_Radios_RadioFeatures class.
        /// </summary>
        /// <param name="ce_Creater">The CE_Creater instance </param>
        /// <param name="thisMapOfSyncItem">The MapOfSyncItem instance </param>
        public CE_Radios_RadioFeatures(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        /// <summary>
        /// Convert BL data to representation data of Radio Features which will be uploaded to Infrastructure.
        /// </summary>
        /// <param name="blNodes">The BL nodes that related to entity model data </param>
        /// <returns>The value of "RadioFeatures" BL node after conversion</returns>
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            if (blNodes == null || !blNodes.Any())
            {
                // A null or empty list throws before the document is taken from the first node.
                throw new System.ArgumentNullException(nameof(blNodes));
            }

            SyncDataUtility.AssertOnlyOne(blNodes);

            IBLDocument doc = blNodes[0].Document;
            // The features returned depend on the document's product line, so the same options
            // collection can give different results per family.
            ProductFamily productLine = doc.ProductLine;

            return OperationsFactory.GetOperationsInstance().GetPcrOptionsCollection(doc).GetRadioFeatures(productLine);
        }
    }
}
