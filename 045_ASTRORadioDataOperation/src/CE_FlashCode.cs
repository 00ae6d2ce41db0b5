/*
 * Converts a flash code between a byte array on the entity side and its display string on the
 * business-layer side. Formatting reads the whole input array. Decoding picks one of two decoders
 * by string length and fills a fixed 25-byte buffer.
 */
using System.Collections.Generic;
using BL.Core.Interface;
using BL.RadioDataHandler;
using BL.RadioDataHandler.Interface;
using Pritatro.Common.CommonLib;

namespace ASTRO.RadioDataOperation
{
    public class CE_FlashCode : CE_Base
    {
        public CE_FlashCode(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            :
            base(ce_Creater, thisMapOfSyncItem)
        {
        }

        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<BL.Core.Interface.INode> blNodes, object entityInstance)
        {
            if (emValue == null)
            {
                return null;
            }

            byte[] emValueByteArray = emValue as byte[];
            // The full array length is passed, so the display string covers every byte supplied.
            string strDisplay = new FlashcodeFormatter().FormatFlashcodeString(emValueByteArray, emValueByteArray.Length);
            if (blNodes != null)
            {
                SyncDataUtility.AssertOnlyOne(blNodes);
                (blNodes[0] as BL.Core.Interface.IStrField).Value = strDisplay;
            }
            
            return new Dictionary<string, object> { { this.ThisMapOfSyncItem.ChildItemNames[0], strDisplay } };
        }

        public override object ConvertFromBL2EM(List<BL.Core.Interface.INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            string strFlashCode = (blNodes[0] as BL.Core.Interface.IStrField).Value;
            // The result is always a 25-byte array, whatever the decoder writes into it.
            byte[] destByteArray = new byte[25];

            FlashcodeDecoder decoder = new FlashcodeDecoder();
            // Strings of up to 15 characters use the standard decoder; strings of 16 characters or
            // more use the expanded decoder.
            if (strFlashCode.Length <= 15)
            {
                decoder.Decode(strFlashCode, ref destByteArray);
            }
            else
            {
                decoder.DecodeExpandedFlashcode(strFlashCode, ref destByteArray); 
            }
            return destByteArray;
        }
    }

}
