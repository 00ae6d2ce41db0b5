namespace TALVINOR.RadioDataOperation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BL.Core.Interface;
    using BL.RadioDataHandler;
    using BL.RadioDataHandler.Interface;
    using TALVINOR.RadioFeatures.Utility;

    /// <summary>
    /// The convertor plug-in for VirtualRadioModel
    /// </summary>
    public class CE_VirtualRadioModel_IsDisplay : CE_Base_OneWay
    {
        /// <summary>
        /// Initializes a new instance of the CE_VirtualRadioModel_IsDisplay class.
        /// </summary>
        /// <param name="ce_Creater">CE_Creater Instance</param>
        /// <param name="thisMapOfSyncItem">MapOfSyncItem Instance</param>
        public CE_VirtualRadioModel_IsDisplay(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        /// <summary>
        /// Update blNodes by emValue
        /// </summary>
        /// <param name="blNodes">Collection of BL nodes</param>
        /// <returns>Generated value</returns>
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            if (blNodes == null || !blNodes.Any())
            {
                // A null or empty list throws before the first node's parent is used.
                throw new ArgumentNullException(nameof(blNodes));
            }

            // The result depends on the first node's parent record, not on the node's value. Extra
            // nodes are ignored because there is no single-node check here.
            return DeviceRelatedUtil.IsDisplay(blNodes[0].Parent as IRecord);
        }
    }
}
