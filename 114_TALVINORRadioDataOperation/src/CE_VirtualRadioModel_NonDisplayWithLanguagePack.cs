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
    /// The convertor plug-in for VirtualRadioModel
    /// </summary>
    public class CE_VirtualRadioModel_NonDisplayWithLanguagePack : CE_Base_OneWay
    {
        /// <summary>
        /// Initializes a new instance of the CE_VirtualRadioModel_NonDisplayWithLanguagePack class.
        /// </summary>
        /// <param name="ce_Creater">CE_Creater Instance</param>
        /// <param name="thisMapOfSyncItem">MapOfSyncItem Instance</param>
        public CE_VirtualRadioModel_NonDisplayWithLanguagePack(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        /// <summary>
        /// Conver from BL node to value of entity model
        /// </summary>
        /// <param name="blNodes">Collection of BL nodes</param>
        /// <returns>Generated value</returns>
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            if (blNodes == null || !blNodes.Any())
            {
                // An empty or null list throws before the first node is used.
                throw new ArgumentNullException(nameof(blNodes));
            }

            // Only the first node's parent record decides the result, and the node's own value is
            // ignored.
            return DeviceRelatedUtil.NonDisplayWithLanguagePack(blNodes[0].Parent as IRecord);
        }
    }
}
