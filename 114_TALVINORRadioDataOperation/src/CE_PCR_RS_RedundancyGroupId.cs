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
    using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// PCR Client config Trunking Custom class
    /// </summary>
    public class CE_PCR_RS_RedundancyGroupId : CE_Base
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the CE_PCR_RS_RedundancyGroupId class.
        /// </summary>
        /// <param name="ce_Creater">CE_Creater Instance</param>
        /// <param name="thisMapOfSyncItem">MapOfSyncItem Instance</param>
        public CE_PCR_RS_RedundancyGroupId(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem) : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Generate value to BL
        /// </summary>
        /// <param name="emValue">Value of Entity model data</param>
        /// <param name="blNodes">BL nodes that related to entity model data</param>
        /// <param name="entityInstance">Entity Model Instance</param>
        /// <returns>Value convert from Em to BL</returns>
        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNodes, object entityInstance)
        {
            // A null entity value writes nothing and yields an empty dictionary.
            if (emValue == null)
            {
                return new Dictionary<string, object>();
            }

            // Only the two list entries STR_0 and STR_1 are mapped. Any other integer leaves the
            // empty string, which is still written to the node. emValue must be a boxed int for
            // the cast to succeed.
            string str = string.Empty;
            if ((int)emValue == CP_EMERALDREPEATERREDUNDANCYGROUPID_Lov.STR_0.Value)
            {
                str = CP_EMERALDREPEATERREDUNDANCYGROUPID_Lov.STR_0.Key;
            }
            else if ((int)emValue == CP_EMERALDREPEATERREDUNDANCYGROUPID_Lov.STR_1.Value)
            {
                str = CP_EMERALDREPEATERREDUNDANCYGROUPID_Lov.STR_1.Key;
            }

            // Just the first node is updated, and the result is keyed by the fixed field name.
            if (blNodes != null && blNodes.Any())
            {
                (blNodes[0] as IListField).Value = str;

                return new Dictionary<string, object>
                {
                    { "CP_EMERALDREPEATERREDUNDANCYGROUPID", str },
                };
            }

            return new Dictionary<string, object>();
        }

        /// <summary>
        /// Generate value to EM
        /// </summary>
        /// <param name="blNodes">BL nodes that related to entity model data</param>
        /// <returns>Value convert from BL to EM</returns>
        /// <exception cref="ArgumentNullException">Exception when Parameters are not correct</exception>
        /// <exception cref="LegacyCommonException">Exception when Parameters are not correct</exception>
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            // With no node there is no value to convert, so this direction throws.
            if (blNodes == null || !blNodes.Any())
            {
                throw new ArgumentNullException(nameof(blNodes));
            }

            IListField bl = blNodes[0] as IListField;
            if (bl.Value == CP_EMERALDREPEATERREDUNDANCYGROUPID_Lov.STR_0.Key)
            {
                return CP_EMERALDREPEATERREDUNDANCYGROUPID_Lov.STR_0.Value;
            }
            else if (bl.Value == CP_EMERALDREPEATERREDUNDANCYGROUPID_Lov.STR_1.Key)
            {
                return CP_EMERALDREPEATERREDUNDANCYGROUPID_Lov.STR_1.Value;
            }
            else
            {
                // A key that is neither STR_0 nor STR_1 raises UNHANDLED_NODE_VALUE instead of
                // returning a default.
                throw new LegacyCommonException(CommonErrorCode.UNHANDLED_NODE_VALUE, bl.Value);
            }
        }

        #endregion Methods
    }
}
