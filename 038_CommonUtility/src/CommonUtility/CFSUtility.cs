/*
 * Builds PCR feature data and CFS licence text for radios. GetRadioFeatureRequests and
 * MergePCR_GenerateDMR3ControllerOptionsCollection both take their feature codes from
 * BLVersion.GetCapacityMaxFeatures. The first turns each code into a deactivated RadioFeature. The
 * second reads a codeplug's CFS XML, adds a deactivated, visible option for each code it lacks
 * (named through TCCFSDictionary), and writes the XML back. GenerateCFS separately builds licence
 * XML from a list of licence names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;

namespace CommonUtility
{
    public static class CFSUtility
    {
        public static List<RadioFeature> GetRadioFeatureRequests(PacIdentifier pac, string ModelNumber, string serialNumber, BLVersion cpVersion)
        {
            // Only PCR is handled; any other identifier throws NotImplementedException before any
            // list is built.
            if (pac != PacIdentifier.PCR)
            {
                throw new NotImplementedException();
            }

            List<RadioFeature> lstFeature = new List<RadioFeature>();
            // One entry per capacity-max code, each deactivated in both current and working
            // status; the code's integer value is the feature name and its enum name the licence
            // name.
            foreach (PCR_CFSFeatureCode code in cpVersion.GetCapacityMaxFeatures())
            {
                RadioFeature feature = new RadioFeature();
                feature.FeatureName = (int)code;
                feature.CurrentStatus = (int)CustomData.FeatureState.Deactivated;
                feature.WorkingStatus = (int)CustomData.FeatureState.Deactivated;
                feature.SerialNumber = serialNumber;
                feature.ModelNumber = ModelNumber;
                feature.LicenseName = code.ToString();
                feature.FeatureType = (int)FeatureType.Base;
                lstFeature.Add(feature);
            }

            return lstFeature;
        }

        public static void MergePCR_GenerateDMR3ControllerOptionsCollection(Radio radio)
        {

            OptionsCollection oc = OptionsCollection.DeserializeFromXML(
                radio.WorkingCodeplug.CFS);

            // The codeplug's own version string decides which codes must be present.
            foreach (PCR_CFSFeatureCode dic in 
                new BLVersion(radio.WorkingCodeplug.CodeplugVersion).GetCapacityMaxFeatures())
            {
                // Existing options are matched by integer value, so options already present keep
                // their status and no code is added twice.
                OptionDesItem od =
                    oc.OptionsList.Find(a => a.OptionID.OptionInt == (int)dic);

                if (od == null)
                {
                    OptionIDDefinition o = new PCR_OptionIDDefinition(dic.ToString()); 
                    // The display name is looked up in TCCFSDictionary by the code's enum name. A
                    // code missing from the dictionary makes the indexer throw
                    // KeyNotFoundException, and the CFS is left unchanged because the write-back
                    // has not happened yet.
                    OptionDesItem item = new OptionDesItem(TCCFSDictionary[dic.ToString()], o,
                        ProductFamily.PCR);


                    item.OptionStatus = OptionStatusEnum.Deactivated;
                    item.Visible = true;

                    oc.OptionsList.Add(item);
                }
            }

            radio.WorkingCodeplug.CFS = oc.SerializeToXML();

        }

        /// <summary>
        /// The CFS text of the licences read from a device: a LICENSES element with one element per
        /// licence name whose STATUS is Active, as the write side (licence items whose text is
        /// Active) and the licence list of the device summary read it. The version and list ID go
        /// on the LICENSES element.
        /// </summary>
        public static string GenerateCFS(PacIdentifier pac, string productIdentifier, string modelNumber, IEnumerable<string> licenses, int version, int listId)
        {
            var root = new XElement(LicenseTags.LICENSES,
                new XAttribute("Version", version),
                new XAttribute(LicenseTags.LISTID, listId));
            // A null licence list gives an element with only the two attributes. Each licence
            // string becomes an element name, so it must be a valid XML name or XElement throws.
            foreach (string license in licenses ?? Enumerable.Empty<string>())
            {
                root.Add(new XElement(license, new XElement(LicenseTags.LICENSE_STATUS, (int)FeatureStatus.Active)));
            }

            // Written without indentation, so the text is a single line.
            return root.ToString(SaveOptions.DisableFormatting);
        }

        #region MOTOTRBO portfolio constants
        /// <summary>
        /// Maps each CFS code name to the name used for options added above; each key differs from
        /// its value only in the prefix, for example CFS_DMR3_SITE to GLOBAL_DMR3_SITE.
        /// </summary>
        public static readonly Dictionary<string, string> TCCFSDictionary =
        new Dictionary<string, string>() {
            { "CFS_DMR3_SYS_CONTROLLER", "GLOBAL_DMR3_SYS_CONTROLLER" },
            { "CFS_DMR3_SITE", "GLOBAL_DMR3_SITE" },
            { "CFS_DMR3_SYS_ADVISOR", "GLOBAL_DMR3_SYS_ADVISOR" },
            { "CFS_DMR3_SYS_ADVISOR_NBI", "GLOBAL_DMR3_SYS_ADVISOR_NBI" },
            { "CFS_DMR3_VOICE_GATEWAY", "GLOBAL_DMR3_VOICE_GATEWAY" },
            { "CFS_DMR3_VOICE_TALKPATH", "GLOBAL_DMR3_VOICE_TALKPATH" },
            { "CFS_DMR3_DATA_GATEWAY", "GLOBAL_DMR3_DATA_GATEWAY" },
            { "CFS_DMR3_SS_SYS_CNTRL", "GLOBAL_DMR3_SS_SYS_CNTRL" },
            { "CFS_DMR3_SS_TO_MS_SYS_CNTRL", "GLOBAL_DMR3_SS_TO_MS_SYS_CNTRL" },
            { "CFS_DMR3_BRIDGE_DISABLED", "GLOBAL_DMR3_BRIDGE_DISABLED" },
            { "CFS_DMR3_BRIDGE_ENABLED", "GLOBAL_DMR3_BRIDGE_ENABLED" },
            { "CFS_DMR3_DGNA", "GLOBAL_DMR3_DGNA" },
            { "CFS_DMR3_SMA", "GLOBAL_DMR3_SMA" },
            { "CFS_SVC_TOOLKIT_CMSS", "GLOBAL_SVC_TOOLKIT_CMSS" }};

        #endregion
        }
}
