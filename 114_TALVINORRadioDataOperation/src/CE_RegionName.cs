namespace TALVINOR.RadioDataOperation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BL.Core.Interface;
    using BL.RadioDataHandler;
    using BL.RadioDataHandler.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// Custom Convertor Class For CE_RegionName, Convert Region Name('A', 'B', 'Common' and 'DeviceDisplay') between Datamodel and product XMLs
    /// </summary>
    public class CE_RegionName : CE_Base
    {
        /// <summary>
        /// Initializes a new instance of the CE_RegionName class.
        /// </summary>
        /// <param name="ce_Creater">CE_Creater Instance</param>
        /// <param name="thisMapOfSyncItem">MapOfSyncItem Instance</param>
        public CE_RegionName(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem) : base(ce_Creater, thisMapOfSyncItem)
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
            if (emValue == null)
            {
                return new Dictionary<string, object>();
            }

            // The value is written as its string form. The BL-to-EM direction parses it back with
            // Enum.Parse, so list keys must equal RegionName member names.
            string emValueString = emValue.ToString();
            if (blNodes != null && blNodes.Any())
            {
                SyncDataUtility.AssertOnlyOne(blNodes);
                IListField bl = blNodes[0] as IListField;
                bl.Value = emValueString;
            }

            // Unlike the list converters, this dictionary is returned even when there are no
            // nodes. It is keyed by the map item's first child name.
            return new Dictionary<string, object>
            {
                { ThisMapOfSyncItem.ChildItemNames[0], emValueString }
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
            string value = (blNodes[0] as IListField).Value;
            // Enum.Parse here is case-sensitive. It throws ArgumentException for an unknown name
            // and ArgumentNullException for null, and it also accepts numeric strings.
            return (RegionName)Enum.Parse(typeof(RegionName), value);
        }
    }
}
