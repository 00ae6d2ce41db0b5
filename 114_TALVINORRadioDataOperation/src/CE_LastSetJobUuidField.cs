#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using BL.RadioDataHandler;
using BL.RadioDataHandler.Interface;

#endregion

namespace TALVINOR.RadioDataOperation
{
    /// <summary>
    /// Converts between a job uuid and a BL string field.
    /// </summary>
    public class CE_LastSetJobUuidField : CE_Base
    {
        /// <summary>
        /// The EM side holds a Guid; the BL side holds its string form.
        /// </summary>
        public CE_LastSetJobUuidField(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        /// <summary>
        /// ConvertFromBL2EM
        /// </summary>
        /// <param name="blNodes">blNodes</param>
        /// <returns>CE value</returns>
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            if (blNodes == null || (!blNodes.Any()))
            {
                throw new ArgumentNullException("blNodes");
            }

            Guid blValue;
            // The TryParse result is ignored. A null, non-string or unparsable node gives
            // Guid.Empty, and only the first node is read.
            System.Guid.TryParse((blNodes[0] as IStrField)?.Value, out blValue);
            return blValue;
        }

        /// <summary>
        /// Convert between Last Device Cfg uuid and bl str field
        /// </summary>
        /// <param name="emValue">em value in em</param>
        /// <param name="blNodes">the single bl str field</param>
        /// <param name="entityInstance">entity instance of em</param>
        /// <returns>the converted value between em and bl</returns>
        public override System.Collections.Generic.Dictionary<string, object> ConvertFromEM2BL(object emValue, System.Collections.Generic.List<BL.Core.Interface.INode> blNodes, object entityInstance)
        {
            if (blNodes == null || (!blNodes.Any()))
            {
                throw new ArgumentNullException("blNodes");
            }

            IStrField nodeToUpdayte = blNodes[0] as IStrField;
            // A null or non-Guid EM value is stored as the Guid.Empty string.
            nodeToUpdayte.Value = !string.IsNullOrEmpty((emValue as Guid?)?.ToString()) ? emValue.ToString() : Guid.Empty.ToString();
            // The returned value is the text actually written to the node.
            return new System.Collections.Generic.Dictionary<string, object> { { this.ThisMapOfSyncItem.ChildItemNames[0], nodeToUpdayte.Value } };
        }
    }
}
