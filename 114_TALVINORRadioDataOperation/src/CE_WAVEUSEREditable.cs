namespace TALVINOR.RadioDataOperation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BL.Core.Interface;
    using BL.RadioDataHandler;
    using BL.RadioDataHandler.Interface;

    /// <summary>
    /// Custom Convertor Class For WAVEUSEREditable, which just one way from Radio XML to datamodel xml.
    /// </summary>
    public class CE_WAVEUSEREditable : CE_Default_OneWay
    {
        /// <summary>
        /// Initializes a new instance of the CE_WAVEUSEREditable class.
        /// </summary>
        /// <param name="ce_Creater">CE_Creater Instance</param>
        /// <param name="thisMapOfSyncItem">MapOfSyncItem Instance</param>
        public CE_WAVEUSEREditable(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        /// <summary>
        /// Convert BL data to EM data.
        /// </summary>
        /// <param name="blNodes">BL nodes that related to entity model data</param>
        /// <returns>EM data value</returns>
        /// <exception cref="ArgumentNullException">Exception when Parameters are not correct</exception>
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            if (blNodes == null || !blNodes.Any())
            {
                throw new ArgumentNullException(nameof(blNodes));
            }

            SyncDataUtility.AssertOnlyOne(blNodes);
            // The node's value is ignored. Editability is true exactly when the node is not tiered
            // out.
            return !blNodes[0].TieredOut;
        }
    }
}
