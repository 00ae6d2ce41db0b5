/*
 * Packs the accessory GPIO pin fields for DMR3 radios. Each pin field has a sibling
 * function-select field whose name is the pin name plus "FS". When that sibling selects one of the
 * five telemetry VIO entries, the pin is packed as "INPUT" or "OUTPUT" from the TEL_IOCONFIG of
 * the matching telemetry list item. Any other selection uses the default list packing, and UnPack
 * simply defers to the base converter.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Accessories
{
    [BLValueConverter("Accessories", "AC_GPIO1", ProductFamily.DMR3)]
    [BLValueConverter("Accessories", "AC_GPIO2", ProductFamily.DMR3)]
    [BLValueConverter("Accessories", "AC_GPIO3", ProductFamily.DMR3)]
    [BLValueConverter("Accessories", "AC_GPIO4", ProductFamily.DMR3)]
    [BLValueConverter("Accessories", "AC_GPIO5", ProductFamily.DMR3)]
    [BLValueConverter("Accessories", "AC_GPIO6", ProductFamily.DMR3)]
    [BLValueConverter("Accessories", "AC_GPIO7", ProductFamily.DMR3)]
    [BLValueConverter("Accessories", "AC_GPIO8", ProductFamily.DMR3)]
    [BLValueConverter("Accessories", "AC_GPIO10", ProductFamily.DMR3)]
    public class GPIO_Converter : CPListConverter
    {
        /// <summary>
        /// Maps each registered pin field name to its function-select sibling; a field name missing
        /// here makes the lookup in Pack throw KeyNotFoundException.
        /// </summary>
        private Dictionary<string, string> dicGPIOMappings = new Dictionary<string, string>
		{
            {"AC_GPIO1", "AC_GPIO1FS"},
            {"AC_GPIO2", "AC_GPIO2FS"},
            {"AC_GPIO3", "AC_GPIO3FS"},
            {"AC_GPIO4", "AC_GPIO4FS"},
            {"AC_GPIO5", "AC_GPIO5FS"},
            {"AC_GPIO6", "AC_GPIO6FS"},
            {"AC_GPIO7", "AC_GPIO7FS"},
            {"AC_GPIO8", "AC_GPIO8FS"},
            {"AC_GPIO10", "AC_GPIO10FS"},
        };
        public override void Pack(IField dlField)
        {
            // The sibling must exist and be a list field, since its Value is read right below
            // without a null check.
            IListField gpioFSField = dlField.GetSibling(dicGPIOMappings[dlField.Name]) as IListField;

            if (gpioFSField.Value == "TLMTRYVIO1" ||
                gpioFSField.Value == "TLMTRYVIO2" ||
                gpioFSField.Value == "TLMTRYVIO3" ||
                gpioFSField.Value == "TLMTRYVIO4" ||
                gpioFSField.Value == "TLMTRYVIO5")
            {
                // The last character of the VIO key is its number, offset by 2; for example
                // "TLMTRYVIO3" gives 3 + 2 = 5, the sixth telemetry list item, and "TLMTRYVIO1"
                // gives index 3.
                int index = Convert.ToInt32(gpioFSField.Value.Substring(gpioFSField.Value.Length - 1, 1), NumberFormatInfo.InvariantInfo) + 2;
                // Only the first Telemetry top-level record is consulted, and the computed index
                // must lie within its TelemetryListItems.
                IListField ioConfigField = (dlField.GetRecSetOfTopLevel("Telemetry")[0].GetChild("TelemetryListItems") as IRecSet)[index].GetField("TEL_IOCONFIG") as IListField;
                // These seven configurations make the pin an input; every other TEL_IOCONFIG value
                // packs it as an output.
                if (ioConfigField.Value == TEL_IOCONFIG_Lov.PINVOLTHIGH.Key ||
                    ioConfigField.Value == TEL_IOCONFIG_Lov.PINVOLTLOW.Key ||
                    ioConfigField.Value == TEL_IOCONFIG_Lov.TGLVOLTLVL.Key ||
                    ioConfigField.Value == TEL_IOCONFIG_Lov.PULSE.Key ||
                    ioConfigField.Value == TEL_IOCONFIG_Lov.ANNCVIOSSTAT.Key ||
                    ioConfigField.Value == TEL_IOCONFIG_Lov.ANNCSTATTXT.Key ||
                    ioConfigField.Value == TEL_IOCONFIG_Lov.QUERYSTATUS.Key)
                    base.Pack(dlField as IListField, "INPUT");
                else
                    base.Pack(dlField as IListField, "OUTPUT");
            }
            else
                base.Pack(dlField);
        }

        public override void UnPack(IField dlField)
        {
            base.UnPack(dlField);
        }
    }
}
