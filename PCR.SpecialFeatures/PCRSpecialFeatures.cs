using System;
using System.Collections.Generic;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.Operations.PacSpecialLogic.CFS;
using TALVINOR.RadioFeatures.Utility;

namespace PCR.SpecialFeatures
{
    /// <summary>
    /// The PCR features that need more than a field: the welcome bitmap, whose field
    /// (WelcomeBitmapContent) holds the bitmap file as Base64, the language packs that suit a
    /// document, and the licence details by name.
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

        // A radio taken to another firmware and codeplug pair, and the CFS features of such an
        // upgrade, are reached only through the radio management server's client (107's batch
        // operations and 101's licence services, whose pair, package and job calls the desktop's
        // CpsAccessor refuses before these); as the server's stand-in they refuse. The desktop's
        // update and recover (082) go to 120's FeatureOperations and 119's RadioUpgrade instead.
        private const string ServerOnly = "The PCR upgrade of a radio that the radio management server keeps needs that server.";

        public bool IsFirmwareUpgradeIncludeEqual(KeyValuePair<Radio, Codeplug> emRadio) => throw new NotSupportedException(ServerOnly);

        public KeyValuePair<Radio, Codeplug> UpgradeRadio(KeyValuePair<Radio, Codeplug> emRadio, PCRFirmwareCodeplugPair pair, out List<RadioFeatureRequest> cfsChanges) => throw new NotSupportedException(ServerOnly);

        public KeyValuePair<Radio, Codeplug> RecoverRadio(KeyValuePair<Radio, Codeplug> emRadio, PCRFirmwareCodeplugPair pair, out List<RadioFeatureRequest> cfsChanges) => throw new NotSupportedException(ServerOnly);

        public KeyValuePair<Radio, Codeplug> CfsUpgradeRadio(KeyValuePair<Radio, Codeplug> emRadio, List<int> featureCodes, PCRFirmwareCodeplugPair pair) => throw new NotSupportedException(ServerOnly);

        /// <summary>
        /// The details of the licence of that name, from the PCR licence table (113); null for a
        /// name the table doesn't hold, which the callers count as an invalid licence.
        /// </summary>
        public PcrFeatureDetail GetPcrFeatureDetail(string featureName)
        {
            return RadioLicensesTable.GetLicenseDetails(featureName);
        }

        /// <summary>
        /// Whether the language pack suits the document's product line and radio model: the
        /// language pack rule of the language list constraints (118 IsLanguagePackSupport).
        /// </summary>
        public bool CheckLanguagePackValid(string languagePackId, IBLDocument doc)
        {
            IRecSet virtualRadioModel = doc.Root.GetRecSetOfTopLevel("VirtualRadioModel");
            IRecord model = virtualRadioModel != null && virtualRadioModel.TotalNum > 0 ? virtualRadioModel[0] : null;
            return languagePackId.IsLanguagePackSupport(doc.ProductLine, model);
        }
    }
}
