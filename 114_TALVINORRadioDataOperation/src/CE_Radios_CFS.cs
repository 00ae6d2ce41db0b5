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
    /// Radio Data handler plugin for Radio CFS.
    /// </summary>
    public class CE_Radios_CFS : CE_Base_OneWay
    {
        /// <summary>
        /// Initializes a new instance of the CE_Radios_CFS class.
        /// </summary>
        /// <param name="ce_Creater">The CE_Creater instance </param>
        /// <param name="thisMapOfSyncItem">The MapOfSyncItem instance </param>
        public CE_Radios_CFS(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        /// <summary>
        /// Convert BL data to representation data of CFS RFES which will be uploaded to Infrastructure.
        /// </summary>
        /// <param name="blNodes">The BL nodes that related to entity model data </param>
        /// <returns>The value of "CFS" BL node after conversion</returns>
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            if (blNodes == null || !blNodes.Any())
            {
                // A null or empty list throws, even though only the node's document is used below.
                throw new System.ArgumentNullException(nameof(blNodes));
            }

            SyncDataUtility.AssertOnlyOne(blNodes);

            // The node's own content is ignored. The whole options collection of its document is
            // serialized to an XML string for upload.
            IBLDocument doc = blNodes[0].Document;

            return OperationsFactory.GetOperationsInstance().GetPcrOptionsCollection(doc).SerializeToXML();
        }
    }
}
