using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// Codeplug Id converter that packs a newly generated UUID.
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_CODEPLUGID", ProductFamily.R2_5, "")]
    public class RcCodeplugidConverter : Guid2ByteArrayConverter
    {
        /// <summary>
        /// Pack the specified data field.
        /// </summary>
        /// <param name="dlField">Data logic field.</param>
        public override void Pack(IField dlField)
        {
            // Every pack writes a newly generated identifier, so packing the same data twice gives
            // different bytes and any earlier id is replaced.
            var result = GenerateUUIDString(null);

            var strField = dlField.Cast<IStrField>();
            byte[] byteArray;
            // The string's own length is passed as the target length, so no padding is added.
            byteArray = this.CvtStr2ByteArray(result, result.Length);
            strField.CPValue = new ByteArrayValue()
            {
                Data = new System.IO.MemoryStream(byteArray)
            };
        }
    }
}
