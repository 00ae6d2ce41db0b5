/*
 * Packs a link-establishment authentication key, entered as hex text, into a byte array stream for
 * the R1 family, and unpacks it back to text; the base class does the hex-to-byte conversion in
 * both directions. The "∅" marker and the all-F hex string stand for each other, so Pack turns the
 * marker into the all-F bytes and UnPack turns an all-F result back into the marker.
 */
using System.IO;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// LinkEstablishmentAuthenticationKeyConverter.
    /// </summary>
    [BLValueConverter("LinkEstablishment", "MTST_MTSTHMACAUTHKY", ProductFamily.R1, "")]
    public class LinkEstablishmentAuthenticationKeyConverter : HexStr2ByteArrayConverter
    {
        /// <summary>
        ///  FULLF value.
        ///  </summary>
        readonly string m_FullFString = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";
        /// <summary>
        /// Shown in place of the all-F key; Pack and UnPack compare against it with exact string
        /// equality.
        /// </summary>
        readonly string m_SpecialString = "∅";

        #region Pack / Unpack
        /// <summary>
        /// Pack the specified data field.
        /// </summary>
        /// <param name="dlField">Data logic field.</param>
        public override void Pack(IField dlField)
        {
            var strField = dlField.Cast<IStrField>();
            byte[] byteArray;
            //Determine it's fullf's string
            if (strField.Value == m_SpecialString)
            {
                byteArray = this.CvtStr2ByteArray(m_FullFString, strField.MaxLength);
            }
            else
            {
                byteArray = this.CvtStr2ByteArray(strField.Value, strField.MaxLength);
            }

            strField.CPValue = new ByteArrayValue()
            {
                Data = new MemoryStream(byteArray)
            };
        }

        /// <summary>
        /// UnPack the specified data field.
        /// </summary>
        /// <param name="dlField">Data logic field.</param>
        public override void UnPack(IField dlField)
        {
            var strField = dlField.Cast<IStrField>();
            var cpValue = strField.CPValue as ByteArrayValue;
            // A missing value, or one of another type, reads as an empty key rather than failing.
            if (cpValue == null)
            {
                strField.Value = string.Empty;
                return;
            }

            var dataArray = cpValue.Data.ToArray();
            strField.Value = this.CvtByteArray2Str(dataArray);
            //Determine it's fullf's string
            if (strField.Value == m_FullFString)
            {
                // Restores the marker only when the decoded text equals the all-F string exactly.
                strField.Value = m_SpecialString;
            }
        }

        #endregion
    }
}
