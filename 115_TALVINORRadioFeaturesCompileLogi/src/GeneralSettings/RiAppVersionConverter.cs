/*
 * Splits and joins an application version string. RI_APPVERS is only unpacked: it is built from
 * "R" followed by the CP values of RI_MAJAPPVERS, RI_MIDAPPVERS and RI_MINAPPVERS, joined by dots.
 * Each of those three is only packed. Each takes its dot-separated part of the RI_APPVERS GUI
 * value and keeps at most two characters, and the major part also loses its first character. For
 * example, "R12.34.567" packs as "12", "34" and "56", which unpack as "R12.34.56".
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    /// <summary>
    /// Builds RI_APPVERS as "R{major}.{middle}.{minor}" from its parts.
    /// </summary>
    [BLValueConverter("Radios", "RI_APPVERS", (ProductFamily)8374, "")]
    public class RiAppVersionConverter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            IStrField appVersionField = dlField.Cast<IStrField>();
            IStrField majorField = dlField.GetSiblingNotNull<IStrField>("RI_MAJAPPVERS");
            IStrField middleField = dlField.GetSiblingNotNull<IStrField>("RI_MIDAPPVERS");
            IStrField minorField = dlField.GetSiblingNotNull<IStrField>("RI_MINAPPVERS");
            // The parts are read as CP values, so the siblings must already hold them when this
            // runs.
            appVersionField.Value = string.Format(NumberFormatInfo.InvariantInfo, "R{0}.{1}.{2}",
                majorField.CPValue, middleField.CPValue, minorField.CPValue);
        }
    }

    /// <summary>
    /// Packs the major part of RI_APPVERS, without the leading letter.
    /// </summary>
    [BLValueConverter("Radios", "RI_MAJAPPVERS", (ProductFamily)8374, "")]
    public class RiMajappversConverter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IStrField field = dlField.Cast<IStrField>();
            // Needs a non-empty first part, or Substring(1) throws. "R" alone gives an empty major
            // part.
            string part = dlField.GetSiblingNotNull<IStrField>("RI_APPVERS").Value.Split('.')[0].Substring(1);
            if (part.Length > 2)
            {
                part = part.Substring(0, 2);
            }
            field.CPValue = part;
        }
    }

    /// <summary>
    /// Packs the middle part of RI_APPVERS.
    /// </summary>
    [BLValueConverter("Radios", "RI_MIDAPPVERS", (ProductFamily)8374, "")]
    public class RiMidappversConverter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IStrField field = dlField.Cast<IStrField>();
            // A value with fewer than one dot makes this index throw.
            string part = dlField.GetSiblingNotNull<IStrField>("RI_APPVERS").Value.Split('.')[1];
            if (part.Length > 2)
            {
                part = part.Substring(0, 2);
            }
            field.CPValue = part;
        }
    }

    /// <summary>
    /// Packs the minor part of RI_APPVERS.
    /// </summary>
    [BLValueConverter("Radios", "RI_MINAPPVERS", (ProductFamily)8374, "")]
    public class RiMinappversConverter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IStrField field = dlField.Cast<IStrField>();
            // Indexing part 2 needs at least two dots in the value.
            string part = dlField.GetSiblingNotNull<IStrField>("RI_APPVERS").Value.Split('.')[2];
            if (part.Length > 2)
            {
                part = part.Substring(0, 2);
            }
            field.CPValue = part;
        }
    }
}
