namespace TALVINOR.RadioDataOperation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BL.Core.Interface;
    using BL.RadioDataHandler;
    using BL.RadioDataHandler.Interface;

    /// <summary>
    /// Custom Convertor Class For CAIEnable, Which just one way from Radio XML to datamodel xml
    /// </summary>
    public class CE_RadioIdCAIEnable : CE_Default_OneWay
    {
        /// <summary>
        /// Initializes a new instance of the CE_RadioIdCAIEnable class.
        /// </summary>
        /// <param name="ce_Creater">CE_Creater Instance</param>
        /// <param name="thisMapOfSyncItem">MapOfSyncItem Instance</param>
        public CE_RadioIdCAIEnable(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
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
            // This is one-way from BL to EM, and an empty or null list throws.
            if (blNodes == null || !blNodes.Any())
            {
                throw new ArgumentNullException(nameof(blNodes));
            }

            SyncDataUtility.AssertOnlyOne(blNodes);

            // The node's stored value is not read. Enablement is the inverse of TieredOut, so a
            // tiered-out node gives false.
            return !blNodes[0].TieredOut;
        }
    }
}
