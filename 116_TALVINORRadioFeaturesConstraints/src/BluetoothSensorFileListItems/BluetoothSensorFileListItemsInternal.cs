/*
 * Two recordset-level validity checks for Bluetooth sensor options. One requires at least one
 * option entry whenever the sibling sensor feature flag is on; the other, limited by its product
 * attribute, fails unless the virtual radio options report the Bluetooth sensor license. Each
 * sends its own error code before returning false.
 */
namespace TALVINOR.RadioFeatures.Constraints.BluetoothSensorFileListItems
{
    using System.Linq;
    using BL.Core.Interface;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    using TALVINOR.RadioFeatures.Utility;

    [ConstraintSettingClass(CommonConsDef.CONSCLASSNAME_BLUETOOTHSENSORFILELISTITEMS, ConstraintLevel.External)]
    public static class BluetoothSensorFileListItemsInternal
    {
        [HostNode(NodeProperty.Valid, CommonConsDef.NODENAME_RECSET)]
        [ReferSet(CommonConsDef.RECSETNAME_SENSORSETTINGS)]
        public static bool BluetoothSensorFileListItems_VALID(INode self)
        {
            // Both lookups are siblings of the host node, and neither result is tested for null
            // here.
            var sensorFeatureEnabledField = self.GetSiblingNotNull<IBoolField>(CommonConsDef.CONSTNAME_SURC_SENSORFEATUREENABLE);
            var sensorOptions = self.GetSiblingNotNull<IRecSet>(CommonConsDef.RECSETNAME_BLUETOOTHSENSORFILELISTITEMS);
            // With the feature off an empty list passes; with it on, zero entries fails, e.g. flag
            // true and no items returns false.
            if (sensorFeatureEnabledField.Value && !sensorOptions.Any())
            {
                self.SendInvalidError(CPSErrorCodes.NoBlueToothOptionsSelectedForBlueToothTempEnabledDevice);
                return false;
            }

            return true;
        }

        [HostNode(NodeProperty.Valid, CommonConsDef.NODENAME_RECSET)]
        [ReferSet(CommonConsDef.RECSETNAME_BLUETOOTHSENSORFILELISTITEMS)]
        [ReferSet(CommonConsDef.RECSETNAME_VIRTUALRADIOMODEL)]
        [ReferSet(CommonConsDef.RECSETNAME_VIRTUALRADIOOPTIONS)]
        [ProductCPVersion(Product = ProductFamily.MOTOTRBOR2, Version = "21.22.00")]
        public static bool BluetoothSensorFileListItemsNoLicense_VALID(INode self)
        {
            var virtualOptionsFields = self.CreateVirtualOptionsFields();
            // The license flag alone decides the result; the set's contents are not examined.
            if (!virtualOptionsFields.OptionsBluetoothSensorLicenseEnabled)
            {
                self.SendInvalidError(CPSErrorCodes.MustHaveBSTSensorLicenseSelectThisOption);
                return false;
            }

            return true;
        }
    }
}
