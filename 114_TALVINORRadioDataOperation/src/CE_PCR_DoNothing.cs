using System;
using System.Collections.Generic;
using BL.RadioDataHandler.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.RadioDataHandler;

namespace TALVINOR.RadioDataOperation
{
    /// <summary>
    /// PCR_DoNothing just for compatible with the server framework synchronization. Actually, it should do nothing.
    /// </summary>
    public class CE_PCR_DoNothing : BL.RadioDataHandler.Interface.CE_Base
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CE_PCR_DoNothing"/> class.
        /// </summary>
        /// <param name="ce_Creater">The ce_ creater.</param>
        /// <param name="thisMapOfSyncItem">The this map of sync item.</param>
        public CE_PCR_DoNothing(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        /// <summary>
        /// Convert EM to BL
        /// </summary>
        /// <param name="emValue">The em value.</param>
        /// <param name="blNodes">The bl nodes.</param>
        /// <param name="entityInstance">The entity instance.</param>
        /// <returns>
        /// the empty dicitionary
        /// </returns>
        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNodes, object entityInstance)
        {
            // Nothing is written to the BL nodes, and the empty dictionary reports no changed
            // fields.
            return new Dictionary<string, object>();
        }

        /// <summary>
        /// Converts form bl to em
        /// </summary>
        /// <param name="blNodes">The bl nodes.</param>
        /// <returns>an empty string</returns>
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            // The EM side always gets an empty string, whatever the nodes hold.
            return string.Empty;
        }
    }
}
