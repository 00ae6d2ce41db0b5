/*
 * Joins the RS_TANAPANUM string with the extension held in RS_SWPARTNUMBER of the first Radios
 * record on unpack, and cuts it back to the first 10 characters on pack.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.VirtualRadioModel
{
    [BLValueConverter("VirtualRadioModel", "RS_TANAPANUM", ProductFamily.VIRTUAL, "")]
    public class TanapaNumberConverter : CPStringConverter
    {
        public override void UnPack(IField dlField)
        {
            var thisField = dlField.Cast<IStrField>();

            var tanapaNum = Convert.ToString(dlField.CPValue);

            var rootPath = dlField.GetFirstRecordOfTopLevel("Radios");
            var swPartNum = rootPath.GetChild("RS_SWPARTNUMBER") as IStrField;

            // The extension is appended only when its CPValue is a string; otherwise the base
            // number is stored as read.
            var swPartNumStr = swPartNum?.CPValue as string;
            if (swPartNumStr != null)
            {
                // A base shorter than 10 characters with a non-empty extension throws, because
                // Pack splits at 10; for example "ABCDEFGHIJ" plus "XY" unpacks to "ABCDEFGHIJXY".
                if (tanapaNum.Length < 10  && swPartNumStr.Length > 0)
                {
                    throw new ArgumentOutOfRangeException("dlField",
                    string.Format(CultureInfo.InvariantCulture,
                    "Tanapa Number [{0}] needs to have length of 10 if Extended Tanapa Number value [{1}] exists.", tanapaNum, swPartNumStr));
                }

                tanapaNum += swPartNumStr;
            }

            thisField.Value = tanapaNum;
        }

        public override void Pack(IField dlField)
        {
            IStrField thisField = dlField.Cast<IStrField>();
            // Starts empty so a null Value packs to an empty string.
            thisField.CPValue = string.Empty;

            string fieldValue = thisField.Value;

            // keeps only the first 10 characters when the extended tanapa is included.
            if (fieldValue != null)
            {
                if (fieldValue.Length > 10)
                {
                    // Drops the appended extension: "ABCDEFGHIJXY" packs to "ABCDEFGHIJ".
                    thisField.CPValue = fieldValue.Substring(0, 10);
                    return;
                }

                thisField.CPValue = fieldValue;
            }
        }
    }
}
