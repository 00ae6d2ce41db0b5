namespace TALVINOR.RadioDataOperation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BL.Core.Interface;
    using BL.RadioDataHandler;
    using BL.RadioDataHandler.Interface;

    /// <summary>
    /// Customized convert class for WaveFileUpload
    /// </summary>
    public class CE_WaveFileUpload : CE_Base
    {
        /// <summary>
        /// Initializes a new instance of the CE_WaveFileUpload class.
        /// </summary>
        /// <param name="ce_Creater">CE_Creater Instance</param>
        /// <param name="thisMapOfSyncItem">MapOfSyncItem Instance</param>
        public CE_WaveFileUpload(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        /// <summary>
        /// Convert EM to BL
        /// </summary>
        /// <param name="emValue">EM data</param>
        /// <param name="blNodes">BL node collection</param>
        /// <param name="entityInstance">EM Entry Instance</param>
        /// <returns>Value Dictionary after covert data from EM to BL</returns>
        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNodes, object entityInstance)
        {
            var retValues = new Dictionary<string, object>();
            // Null values and missing nodes both return the empty dictionary before the cast, so
            // nothing is written in either case.
            if (emValue == null || blNodes == null || !blNodes.Any())
            {
                return retValues;
            }

            // emValue must be a boxed bool, or the cast throws InvalidCastException.
            bool emStringValue = (bool)emValue;
            SyncDataUtility.AssertOnlyOne(blNodes);
            IBoolField bl = blNodes[0] as IBoolField;
            bl.Value = emStringValue;

            // The written flag is returned under the map item's first child name.
            return new Dictionary<string, object>
            {
                { ThisMapOfSyncItem.ChildItemNames[0], emStringValue }
            };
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

            // Here the stored flag is returned, whereas the editable converters derive their value
            // from TieredOut.
            return (blNodes[0] as IBoolField).Value;
        }
    }
}
