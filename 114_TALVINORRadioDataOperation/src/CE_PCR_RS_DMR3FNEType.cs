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
    public class CE_PCR_RS_DMR3FNEType : CE_Base
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the CE_PCR_RS_DMR3FNEType class.
        /// </summary>
        /// <param name="ce_Creater">CE_Creater Instance</param>
        /// <param name="thisMapOfSyncItem">MapOfSyncItem Instance</param>
        public CE_PCR_RS_DMR3FNEType(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem) : base(ce_Creater, thisMapOfSyncItem)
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
            // A null entity value writes nothing and returns an empty dictionary, so the BL node
            // keeps whatever value it already holds.
            if (emValue == null)
            {
                return new Dictionary<string, object>();
            }

            // The cast requires a boxed int and throws InvalidCastException otherwise. An integer
            // matching none of the three list values leaves the string empty, and that empty
            // string is still written to the node below.
            string str = string.Empty;
            if ((int)emValue == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Value)
            {
                str = DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key;
            }
            else if ((int)emValue == DMR3SYS_FNETYPE_Lov.DMREMERALD.Value)
            {
                str = DMR3SYS_FNETYPE_Lov.DMREMERALD.Key;
            }
            else if ((int)emValue == DMR3SYS_FNETYPE_Lov.PCCEMERALD.Value)
            {
                str = DMR3SYS_FNETYPE_Lov.PCCEMERALD.Key;
            }

            // Only the first node is written, and it must be an IListField. The returned key is
            // the fixed field name, not a name taken from the map item.
            if (blNodes != null && blNodes.Any())
            {
                (blNodes[0] as IListField).Value = str;

                return new Dictionary<string, object>
                {
                    { "DMR3SYS_FNETYPE", str },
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
            // Unlike the EM-to-BL direction, an absent node list is an error here, because there
            // is no value to return.
            if (blNodes == null || !blNodes.Any())
            {
                throw new ArgumentNullException(nameof(blNodes));
            }

            IListField bl = blNodes[0] as IListField;
            if (bl.Value == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key)
            {
                return DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Value;
            }
            else if (bl.Value == DMR3SYS_FNETYPE_Lov.DMREMERALD.Key)
            {
                return DMR3SYS_FNETYPE_Lov.DMREMERALD.Value;
            }
            else if (bl.Value == DMR3SYS_FNETYPE_Lov.PCCEMERALD.Key)
            {
                return DMR3SYS_FNETYPE_Lov.PCCEMERALD.Value;
            }
            else
            {
                // A key outside the three known ones is rejected instead of being mapped to a
                // default. The comparisons above are ordinal and case-sensitive string equality.
                throw new LegacyCommonException(CommonErrorCode.UNHANDLED_NODE_VALUE, bl.Value);
            }
        }

        #endregion Methods
    }
}
