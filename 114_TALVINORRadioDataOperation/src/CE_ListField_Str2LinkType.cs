/*
 * Turns the key stored in a BL repeater-type list field into an EM LinkType, working one way from
 * BL to EM. It matches the MSCONTROLLER and MSPEER keys, and every other value falls through to
 * MSRepeat.
 */
using BL.Core.Interface;
using BL.RadioDataHandler;
using BL.RadioDataHandler.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TALVINOR.RadioDataOperation
{
    /// <summary>
    /// Converts a BL repeater type list field to a link type.
    /// </summary>
    public class CE_ListField_Str2LinkType : CE_Base_OneWay
    {
        public CE_ListField_Str2LinkType(ICE_Creater ce_Creater, BL.RadioDataHandler.Interface.MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        /// <summary>
        /// Converts form bl to em
        /// </summary>
        /// <param name="blNodes">The bl nodes.</param>
        /// <returns>the em instance</returns>
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            // Rejects a null or empty list with ArgumentNullException before any node is read.
            if (blNodes == null || (!blNodes.Any()))
            {
                throw new ArgumentNullException("blNodes");
            }

            BL.RadioDataHandler.SyncDataUtility.AssertOnlyOne(blNodes);

            // The node must be an IListField, because the cast result is dereferenced directly.
            string blValue = (blNodes[0] as IListField).Value;

            // Keys are compared with ordinal string equality, so case must match the
            // list-of-values key exactly.
            if (blValue == MTST_REPEATERTYPE_Lov.MSCONTROLLER.Key)
            {
                return LinkType.MSController;
            }
            else if (blValue == MTST_REPEATERTYPE_Lov.MSPEER.Key)
            {
                return LinkType.MSPeer;
            }
            else
            {
                // This is the fallback for any unmatched key, including null or an empty value.
                return LinkType.MSRepeat;
            }
        }
    }
}
