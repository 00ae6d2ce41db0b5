/*
 * Moves a byte value both ways between the first BL node, read as an IBinaryField, and the entity
 * model.
 */
using System.Collections.Generic;
using System.Linq;
using BL.RadioDataHandler.Interface;
using BL.Core.Interface;
using System.Security.Cryptography;

namespace ASTRO.RadioDataOperation
{
    public class CE_PSKField : CE_Base
    {
        static RNGCryptoServiceProvider random = new RNGCryptoServiceProvider();

        public CE_PSKField(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        { }

        public override object ConvertFromBL2EM(List<INode> blNode)
        {
            IBinaryField binField = blNode[0] as IBinaryField;

            // ToArray copies into a new array, so the returned bytes do not share the field's
            // buffer.
            return binField.BinValue.ToArray();
        }

        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNode, object entityInstance)
        {
            IBinaryField binaryField = blNode[0] as IBinaryField;
            // A non-byte[] emValue becomes null through the as-cast, and that null is then stored
            // and reported under the first child item name.
            byte[] bytes = emValue as byte[];

            binaryField.BinValue = bytes;
            Dictionary<string, object> result = new Dictionary<string, object>();
            result[this.ThisMapOfSyncItem.ChildItemNames[0]] = bytes;
            return result;
        }
    }
}
