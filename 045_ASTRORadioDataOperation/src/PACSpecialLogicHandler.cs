/*
 * Supplies APX-specific overrides of the base PAC logic. For a new default radio it writes the
 * document's codeplug version and one shared UTC timestamp into named string fields; each field is
 * looked up on the radio record itself or on the first record of a named child record set. It also
 * creates empty APX radio, codeplug and configuration entities, stores an options collection as
 * XML in the codeplug's CFS property, and builds MVO entries whose options list keeps only active
 * options.
 */
using ASTRO.RadioFeatures.Utility;
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.CommonLib;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ASTRO.RadioDataOperation
{
    public class PACSpecialLogicHandler : BasePACSpecialLogic
    {
        public PACSpecialLogicHandler() : base()
        {
        }

        /// <summary>
        /// Each map entry pairs a field name with where it lives: "Radios" means the radio record
        /// itself, while any other value names a child record set whose first record holds the
        /// field.
        /// </summary>
        public override void UpdateVersionAndTimingFieldsOfRadio_WhileNewDefault(IBLDocument Doc_C_R_MVO)
        {
            IRecord RadioNode = Doc_C_R_MVO.CurRadio;

            Dictionary<string, string> VersionFields = new Dictionary<string, string>()
            {
                {"RadInfoGeneralCodeplugVersion_A7683","Radios"},
                {"RadInfoTrackingCodeplugVersion_A7688","ExtendedFields"},
                {"RadInfoLabtoolSecurePartitionVersionNumber_A9076","ExtendedFields"},
                {"RadInfoLabtoolOriginalSecurePartitionVersion_A8626","ExtendedFields"}
            };

            Dictionary<string, string> DateTimeFields = new Dictionary<string, string>()
            {
                {"RadInfoLabtoolBornOnDateDBValue_A7568","ExtendedFields"},
                {"RadInfoLabtoolLastProgrammedDateDBValue_A8411","Radios"}
            };

            UpdateVersionAndTimingFields(Doc_C_R_MVO, RadioNode, VersionFields, DateTimeFields);
        }

        private void UpdateVersionAndTimingFields(IBLDocument Doc_C_R_MVO, IRecord RadioNode, Dictionary<string, string> VersionFields, Dictionary<string, string> DateTimeFields)
        {
            // Every version field gets the same value, the codeplug version of the document.
            foreach (KeyValuePair<string, string> kvp in VersionFields)
            {
                IStrField strField = GetRadioNodeField(kvp, RadioNode);
                strField.Value = Doc_C_R_MVO.CodeplugVersion;
            }

            // The timestamp is taken once so both date fields get an identical value; the
            // invariant "G" format gives a culture-independent "MM/dd/yyyy HH:mm:ss" string.
            string curTimeValue = DateTime.UtcNow.ToString("G", System.Globalization.CultureInfo.InvariantCulture);

            foreach (KeyValuePair<string, string> kvp in DateTimeFields)
            {
                IStrField strField = GetRadioNodeField(kvp, RadioNode);

                strField.Value = curTimeValue;
            }
        }

        private IStrField GetRadioNodeField(KeyValuePair<string, string> fieldAndSetName, IRecord RadioNode)
        {
            // Only the exact value "Radios" reads the field from the radio record directly.
            if (fieldAndSetName.Value == "Radios")
            {
                return RadioNode.GetField(fieldAndSetName.Key) as IStrField;
            }

            // Any other value is treated as a child record set name, and the field is read from
            // its first record, so that set needs at least one record.
            return (RadioNode.GetChild(fieldAndSetName.Value) as IRecSet)[0].GetField(fieldAndSetName.Key) as IStrField;
        }

        public override KeyValuePair<Radio, Codeplug> EmptyEMRadio()
        {
            return new KeyValuePair<Radio, Codeplug>(new APXRadio(), new APXCodeplug());
        }

        public override Configuration EmptyEMConfiguration(ProductFamily productFamily)
        {
            return new APXConfiguration();
        }

        /// <summary>
        /// A null options collection clears CFS to an empty string instead of storing XML.
        /// </summary>
        public override void SetCFSProperty(KeyValuePair<Radio, Codeplug> emRadio, OptionsCollection options)
        {
            if (options != null)
            {
                (emRadio.Value as APXCodeplug).CFS = options.SerializeToXML();
            }
            else
            {
                (emRadio.Value as APXCodeplug).CFS = string.Empty;
            }
        }

        /// <summary>
        /// Version and options both come from the codeplug here: the version from its
        /// CodeplugVersion and the options by deserializing the XML stored in CFS.
        /// </summary>
        public override MVOEntry RetrievePureMVOFromRadio(KeyValuePair<Radio, Codeplug> emRadio)
        {
            APXRadio apxRadio = emRadio.Key as APXRadio;
            APXCodeplug apxCodeplug = emRadio.Value as APXCodeplug;

            ASTROMVOEntry baseMVO = new ASTROMVOEntry();
            baseMVO.ProductIdentifier = UtilityMack.ProductModelID(apxCodeplug.RadInfoLabtoolProductModelIdentifier_A37178.Value);
            baseMVO.Productfamily = (ProductFamily)apxRadio.ProductFamily.Value;
            baseMVO.ModelNumber = apxRadio.ModelNumber;
            baseMVO.Version = new BLVersion(apxCodeplug.CodeplugVersion);

            OptionsCollection optionCollection = OptionsCollection.DeserializeFromXML(apxCodeplug.CFS);
            baseMVO.Options = ConvertOptions(optionCollection);

            return baseMVO;
        }

        /// <summary>
        /// Unlike the method above, the version and options come from the caller, so nothing stored
        /// in the codeplug's CFS or CodeplugVersion is used.
        /// </summary>
        public override MVOEntry RetrievePureMVOForFlashport(KeyValuePair<Radio, Codeplug> emRadio, OptionsCollection optionsCollection, string codeplugVersion)
        {
            APXRadio apxRadio = emRadio.Key as APXRadio;
            APXCodeplug apxCodeplug = emRadio.Value as APXCodeplug;

            ASTROMVOEntry baseMVO = new ASTROMVOEntry();
            baseMVO.ProductIdentifier = UtilityMack.ProductModelID(apxCodeplug.RadInfoLabtoolProductModelIdentifier_A37178.Value);
            baseMVO.Productfamily = (ProductFamily)apxRadio.ProductFamily.Value;
            baseMVO.ModelNumber = apxRadio.ModelNumber;
            baseMVO.Version = new BLVersion(codeplugVersion);

            baseMVO.Options = ConvertOptions(optionsCollection);

            return baseMVO;
        }

        /// <summary>
        /// Inactive options are dropped; each kept option carries its tag and the ResourceID of its
        /// OptionID.
        /// </summary>
        private List<HOption> ConvertOptions(OptionsCollection optionsCollection)
        {
            List<HOption> hOptionList = new List<HOption>();

            foreach (OptionDesItem item in optionsCollection.OptionsList)
            {
                if (item.IsActive)
                {
                    hOptionList.Add(new HOption()
                    {
                        OptionTag = item.OptionTag,
                        OptionID = item.OptionID.ResourceID
                    });
                }
            }

            return hOptionList;
        }

        /// <summary>
        /// The PCI option fields are stored as XML on the APX codeplug and deserialized on each
        /// call.
        /// </summary>
        public override MultipleFieldsXML GetPCIFields(KeyValuePair<Radio, Codeplug> emRadio)
        {
            return MultipleFieldsXML.DeserializeFromXML((emRadio.Value as APXCodeplug).PCIOptionFields);
        }
    }
}
