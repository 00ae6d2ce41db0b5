using System;
using System.Collections.Generic;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;

namespace PCR.SpecialFeatures
{
    /// <summary>
    /// The PCR features that need more than a field: the welcome bitmap, whose field
    /// (WelcomeBitmapContent) holds the bitmap file as Base64, and the language pack families that
    /// suit a document.
    /// </summary>
    public sealed class PCRSpecialFeatures
    {
        private PCRSpecialFeatures()
        {
        }

        public static PCRSpecialFeatures Instance { get; } = new PCRSpecialFeatures();

        /// <summary>
        /// The bitmap file the field holds; null when the field has none.
        /// </summary>
        public byte[] WriteWelcomeBitmap(IField field)
        {
            string content = (field as IStrField)?.Value;
            return string.IsNullOrEmpty(content) ? null : Convert.FromBase64String(content);
        }

        /// <summary>
        /// Puts the bitmap file read from the radio into the field.
        /// </summary>
        public void ReadWelcomeBitmap(IField field, byte[] content)
        {
            if (field is IStrField strField && content != null)
            {
                strField.Value = Convert.ToBase64String(content);
            }
        }

        /// <summary>
        /// The bitmap file the field holds (see WriteWelcomeBitmap), for the editor to show.
        /// </summary>
        public object GetWelcomeBitmap(IField field)
        {
            return WriteWelcomeBitmap(field);
        }

        /// <summary>
        /// Puts a bitmap file chosen in the editor into the field; false when there is none or the
        /// field cannot hold it.
        /// </summary>
        public bool SetWelcomeBitmap(IField field, byte[] content)
        {
            if (!(field is IStrField) || content == null || content.Length == 0)
            {
                return false;
            }

            ReadWelcomeBitmap(field, content);
            return true;
        }

        /// <summary>
        /// The language pack family of the document's radio: Pritatro3 for Malta and Rajang
        /// models of DMR3 and DIGITALDRIVER, Default for their other models and for TETRA; none
        /// for other product lines.
        /// </summary>
        public List<LanguagePackFamily> GetSuitableLanguagePackFamiliesForContext(IBLDocument doc)
        {
            var families = new List<LanguagePackFamily>();
            switch (doc.ProductLine)
            {
                case ProductFamily.DMR3:
                case ProductFamily.DIGITALDRIVER:
                    IRecord virtualRadioModel = doc.Root.GetRecSetOfTopLevel("VirtualRadioModel")?[0];
                    bool pritatro3 = virtualRadioModel != null && (virtualRadioModel.IsMalta() || virtualRadioModel.IsRajang());
                    families.Add(pritatro3 ? LanguagePackFamily.Pritatro3 : LanguagePackFamily.Default);
                    break;
                case ProductFamily.TETRA:
                    families.Add(LanguagePackFamily.Default);
                    break;
            }

            return families;
        }

        // The PCR radio upgrade and licence feature rules below (a radio taken to another firmware
        // and codeplug pair, the CFS features of an upgrade, the feature details by name) are not
        // in the sources: each refuses, so the program stops at the first such upgrade or licence
        // step rather than writing an unchecked radio.
        private const string NotInSources = "The PCR upgrade and licence feature rules are not part of this build.";

        public bool IsFirmwareUpgradeIncludeEqual(KeyValuePair<Radio, Codeplug> emRadio) => throw new NotSupportedException(NotInSources);

        public KeyValuePair<Radio, Codeplug> UpgradeRadio(KeyValuePair<Radio, Codeplug> emRadio, PCRFirmwareCodeplugPair pair, out List<RadioFeatureRequest> cfsChanges) => throw new NotSupportedException(NotInSources);

        public KeyValuePair<Radio, Codeplug> RecoverRadio(KeyValuePair<Radio, Codeplug> emRadio, PCRFirmwareCodeplugPair pair, out List<RadioFeatureRequest> cfsChanges) => throw new NotSupportedException(NotInSources);

        public KeyValuePair<Radio, Codeplug> CfsUpgradeRadio(KeyValuePair<Radio, Codeplug> emRadio, List<int> featureCodes, PCRFirmwareCodeplugPair pair) => throw new NotSupportedException(NotInSources);

        public PcrFeatureDetail GetPcrFeatureDetail(string featureName) => throw new NotSupportedException(NotInSources);

        // Which language pack versions suit a document's firmware is not in the sources either.
        public bool CheckLanguagePackValid(string languagePackId, IBLDocument doc) => throw new NotSupportedException(NotInSources);
    }
}
