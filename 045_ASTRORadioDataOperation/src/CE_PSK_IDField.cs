/*
 * Carries a 16-bit ID both ways between the first BL node, read as an integer field, and the
 * entity model.
 */
using System.Collections.Generic;
using BL.RadioDataHandler.Interface;
using BL.Core.Interface;
using System.Security.Cryptography;

namespace ASTRO.RadioDataOperation
{
    public class CE_PSK_IDField : CE_Base
    {
        static RNGCryptoServiceProvider random = new RNGCryptoServiceProvider();

        public CE_PSK_IDField(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        { }

        public override object ConvertFromBL2EM(List<INode> blNode)
        {
            IIntegerField intField = blNode[0] as IIntegerField;
            // The value is narrowed to short; in the default unchecked context, values outside
            // -32768..32767 wrap, so 40000 becomes -25536.
            return (short)intField.Value;
        }

        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNode, object entityInstance)
        {
            IIntegerField intField = blNode[0] as IIntegerField;

            // Unboxing needs emValue to be exactly a boxed short; a boxed int throws
            // InvalidCastException.
            intField.Value = (short)emValue;
            Dictionary<string, object> result = new Dictionary<string, object>();
            result[this.ThisMapOfSyncItem.ChildItemNames[0]] = intField.Value;
            return result;
        }
    }
}
