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
    public class CE_PCR_RS_NetWorkModel : CE_Base
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the CE_PCR_RS_NetWorkModel class.
        /// </summary>
        /// <param name="ce_Creater">CE_Creater Instance</param>
        /// <param name="thisMapOfSyncItem">MapOfSyncItem Instance</param>
        public CE_PCR_RS_NetWorkModel(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem) : base(ce_Creater, thisMapOfSyncItem)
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
            // A null entity value leaves the BL node untouched and returns an empty dictionary.
            if (emValue == null)
            {
                return new Dictionary<string, object>();
            }

            // The cast needs a boxed int. A value that is not TINY, SMALL, LARGE or HUGE falls
            // through with the empty string, and that string is still assigned to the node.
            string str = string.Empty;
            if ((int)emValue == DMR3SYS_NETWORKMODEL_Lov.TINY.Value)
            {
                str = DMR3SYS_NETWORKMODEL_Lov.TINY.Key;
            }
            else if ((int)emValue == DMR3SYS_NETWORKMODEL_Lov.SMALL.Value)
            {
                str = DMR3SYS_NETWORKMODEL_Lov.SMALL.Key;
            }
            else if ((int)emValue == DMR3SYS_NETWORKMODEL_Lov.LARGE.Value)
            {
                str = DMR3SYS_NETWORKMODEL_Lov.LARGE.Key;
            }
            else if ((int)emValue == DMR3SYS_NETWORKMODEL_Lov.HUGE.Value)
            {
                str = DMR3SYS_NETWORKMODEL_Lov.HUGE.Key;
            }

            // Only blNodes[0] is written, and it must be an IListField. With no nodes, nothing is
            // written and the dictionary is empty, even when the value matched a list entry.
            if (blNodes != null && blNodes.Any())
            {
                (blNodes[0] as IListField).Value = str;

                return new Dictionary<string, object>
                {
                    { "DMR3SYS_NETWORKMODEL", str },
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
            // A missing node list throws here, unlike the forgiving EM-to-BL direction.
            if (blNodes == null || !blNodes.Any())
            {
                throw new ArgumentNullException(nameof(blNodes));
            }

            IListField bl = blNodes[0] as IListField;
            if (bl.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
            {
                return DMR3SYS_NETWORKMODEL_Lov.TINY.Value;
            }
            else if (bl.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
            {
                return DMR3SYS_NETWORKMODEL_Lov.SMALL.Value;
            }
            else if (bl.Value == DMR3SYS_NETWORKMODEL_Lov.LARGE.Key)
            {
                return DMR3SYS_NETWORKMODEL_Lov.LARGE.Value;
            }
            else if (bl.Value == DMR3SYS_NETWORKMODEL_Lov.HUGE.Key)
            {
                return DMR3SYS_NETWORKMODEL_Lov.HUGE.Value;
            }
            else
            {
                // Any key other than the four network model keys stops the conversion with
                // UNHANDLED_NODE_VALUE. This mapping must be kept in step with the EM-to-BL chain
                // above when a size is added.
                throw new LegacyCommonException(CommonErrorCode.UNHANDLED_NODE_VALUE, bl.Value);
            }
        }

        #endregion Methods
    }
}
