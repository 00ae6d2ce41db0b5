/*
 * Static constraint rules for the conventional personality set, tied to fields through attributes.
 * Each method's attributes name the set it reads, the product families and versions it is tagged
 * for, and the fields and constraint kinds it serves. Most rules read the operation mode from
 * general settings. SFR and transmit fields are editable, or accept non-default values, only in
 * normal repeater mode; some rules also allow digital voter mode. Validity methods send an error
 * code through the node before returning false. A RAS alias default is split into two methods by
 * version strings.
 */
using System.Collections.Generic;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External
{
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.Zone)]
    public static class Sfr
    {
        [ReferSet("GeneralSettings")]
        [ProductCPVersion(Product = ProductFamily.CLASSIC)]
        [HostNode(ConstConstraintType.Editable, "CP_SFRENABLE")]
        [HostNode(ConstConstraintType.Editable, "CP_SFRINBOUNDCOLORCODE")]
        [HostNode(ConstConstraintType.Editable, "CP_SFROUTBOUNDCOLORCODE")]
        public static bool SfrMode_ParRep_Editable(INode self)
        {
            // All three SFR fields share this rule and are editable only while the operation mode
            // is NORMAL_REPEATER.
            var generalSettings = self.CreateGeneralSettingsFields();
            return ConstraintsUtility.EqualsOrdinal(generalSettings.OperationMode,BR_VOTINGMODE_Lov.NORMAL_REPEATER.Key);
        }

        [ReferSet("GeneralSettings")]
        [ProductCPVersion(Product = ProductFamily.CLASSIC)]
        [HostNode(ConstConstraintType.Valid_ItemValue, "CP_SFRENABLE")]
        public static bool SfrMode_ParRep_Valid(INode self, string value)
        {
            var generalSettings = self.CreateGeneralSettingsFields();

            // Outside normal repeater mode, only SFR_DISABLED is accepted. In normal repeater mode
            // every value passes, and SFR_DISABLED passes in every mode.
            if (ConstraintsUtility.NotEqualsOrdinal(generalSettings.OperationMode, BR_VOTINGMODE_Lov.NORMAL_REPEATER.Key) 
                && ConstraintsUtility.NotEqualsOrdinal(value, CP_SFRENABLE_Lov.SFR_DISABLED.Key))
            {
                self.SendInvalidError(CPSErrorCodes.SFR_ONLY_DISABLED);
                return false;
            }

            return true;
        }

        [ReferSet("GeneralSettings")]
        [ProductCPVersion(Product = ProductFamily.MTP8000Ex)]
        [ProductCPVersion(Product = ProductFamily.XTL5000)]
        [ProductCPVersion(Product = ProductFamily.Vertex)]
        [ProductCPVersion(Product = ProductFamily.APX)]
        [ProductCPVersion(Product = ProductFamily.CLASSIC, Version = "-21.61.00")]
        [HostNode(ConstConstraintType.Valid_ItemValue, "CP_SFRENABLE")]
        public static bool SfrMode_ParSub_Valid(INode self, string value)
        {
            string operationMode = self.CreateGeneralSettingsFields().OperationMode;
            // This is the same mode rule as SfrMode_ParRep_Valid. The difference is the
            // choice-hiding step that runs after it.
            if(ConstraintsUtility.NotEqualsOrdinal(operationMode, BR_VOTINGMODE_Lov.NORMAL_REPEATER.Key)
                && ConstraintsUtility.NotEqualsOrdinal(value, CP_SFRENABLE_Lov.SFR_DISABLED.Key))
            {
                self.SendInvalidError(CPSErrorCodes.SFR_ONLY_DISABLED);
                return false;
            }

            // As a side effect, each accepted validation hides the SFR_COMPATIBLE choice by
            // setting its visibility to false. Nothing in this method makes the choice visible
            // again. A rejected value returns before this step, and nodes that are not list fields
            // skip it.
            if(self is IListField listField && listField.ValueChoiceMap != null)
            {
                foreach (KeyValuePair<int, ValueChoiceInfo> item in listField.ValueChoiceMap)
                {
                    if (item.Value.Name.Equals(CP_SFRENABLE_Lov.SFR_COMPATIBLE.Key))
                    {
                        item.Value.Visibility = false;
                    }
                }
            }
            return true;
        }




        [ReferSet("GeneralSettings")]
        [HostNode(ConstConstraintType.Editable, "CP_TXPWR")]
        [HostNode(ConstConstraintType.Editable, "CP_TOT")]
        [HostNode(ConstConstraintType.Editable, "CP_TXFREQ")]
        [HostNode(ConstConstraintType.Editable, "CP_TXSQCHTY")]
        [HostNode(ConstConstraintType.Editable, "CP_TXTDPLCD")]
        [HostNode(ConstConstraintType.Editable, "CP_TXDPLINV")]
        [HostNode(ConstConstraintType.Editable, "CP_TXTTPLFREQ")]
        [HostNode(ConstConstraintType.Editable, "CP_TXTPLCODE")]
        [HostNode(ConstConstraintType.Editable, "CP_TXREFFREQ")]
        [HostNode(ConstConstraintType.Editable, "CP_TOCEN")]
        [HostNode(ConstConstraintType.Editable, "CP_REVBURST")]
        public static bool ConventionalPersonalityCopyandTX_Editable(INode self)
        {
            // Every transmit field listed above is editable in normal repeater or digital voter
            // mode.
            string mode = self.CreateGeneralSettingsFields().OperationMode;
            return ConstraintsUtility.EqualsOrdinal(mode, BR_VOTINGMODE_Lov.NORMAL_REPEATER.Key) ||
                ConstraintsUtility.EqualsOrdinal(mode, BR_VOTINGMODE_Lov.DIGITAL_VOTER.Key);
        }

        [ReferSet("GeneralSettings")]
        [ProductCPVersion(Product = ProductFamily.MOTOTRBO)]
        [ProductCPVersion(Product = ProductFamily.APX)]
        [ProductCPVersion(Product = ProductFamily.CLASSIC)]
        [HostNode(ConstConstraintType.Valid_ItemValue, "CP_REVBURST")]
        public static bool TPLReverseBurst_Valid(INode self, string inputValue)
        {
            IListField listField = self.Cast<IListField>();
            string mode = self.CreateGeneralSettingsFields().OperationMode;
            // In any other mode, only the list's original default is accepted. For example, the
            // input "x" with DefaultOriginal "x" passes, while any other input is rejected with
            // SRP_AND_DV_ONLY_DEFAULT.
            if(ConstraintsUtility.NotEqualsOrdinal(mode, BR_VOTINGMODE_Lov.NORMAL_REPEATER.Key) &&
                    ConstraintsUtility.NotEqualsOrdinal(mode, BR_VOTINGMODE_Lov.DIGITAL_VOTER.Key) &&
                    ConstraintsUtility.NotEqualsOrdinal(inputValue, listField.DefaultOriginal))
            {
                self.SendInvalidError(CPSErrorCodes.SRP_AND_DV_ONLY_DEFAULT);
                return false;
            }
            return true;
        }


        [ReferSet("PhoneSystems")]
        [ProductCPVersion(Product = ProductFamily.CAPACITY_PLUS)]
        [HostNode(ConstConstraintType.Valid_Record, "CP_PHONESYSIT")]
        public static bool PhoneSystem_Par_ValidRecord(INode self, IRecord refRecord)
        {
            // Only the SFR setting decides here. The referenced phone system record is not
            // inspected, and every reference is refused while SFR is set to enhanced.
            if (self.ListFieldEquals("CP_SFRENABLE", CP_SFRENABLE_Lov.SFR_ENHANCED.Key))
            {
                self.SendInvalidError(CPSErrorCodes.SFR_CAPMAX);
                return false;
            }
            return true;
        }


        [ReferSet("GeneralSettings")]
        [ProductCPVersion(Product = ProductFamily.MOTOTRBO)]
        [ProductCPVersion(Product = ProductFamily.APX)]
        [ProductCPVersion(Product = ProductFamily.CLASSIC)]
        [HostNode(ConstConstraintType.PassiveValueSetter, "COPY_BUTTON_ENABLE")]
        public static void COPY_BUTTON_ENABLE_Editable_R260(INode self)
        {
            // A passive setter writes the result into the bool field instead of returning it. It
            // uses the same mode rule as ConventionalPersonalityCopyandTX_Editable.
            string mode = self.CreateGeneralSettingsFields().OperationMode;

            IBoolField field = self.Cast<IBoolField>();
            field.Value = ConstraintsUtility.EqualsOrdinal(mode, BR_VOTINGMODE_Lov.NORMAL_REPEATER.Key)
                || ConstraintsUtility.EqualsOrdinal(mode, BR_VOTINGMODE_Lov.DIGITAL_VOTER.Key);
        }


        [ReferSet("Security")]
        [ProductCPVersion(Version = "-22.23.00", Product = ProductFamily.CAPACITY_PLUS)]
        [ProductCPVersion(Version = "-22.42.00", Product = ProductFamily.XTL5000)]
        [HostNode(ConstConstraintType.Default, "CP_RASDATAITEM")]
        public static string RASAlias_Default(INode self)
        {
            IRefField field = self.Cast<IRefField>();
            // With a RAS key present and an analog or digital conventional channel, the default is
            // the number of prepend keys formatted with the invariant culture. For example, two
            // prepend keys give "2". Otherwise the default is the NONE key.
            if (self.CreateSecurityFields().HasRasKey()
                && field.IsInChannel(ChannelTypes.AnalogConv | ChannelTypes.DigitalConv))
            {
                return field.PrependKeys.Count.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
            }
            else
            {
                return CP_RASDATAITEM_Lov.NONE.Key;
            }
        }

        [ReferSet("Security")]
        [ProductCPVersion(Version = "22.23.00", Product = ProductFamily.CAPACITY_PLUS)]
        [ProductCPVersion(Version = "22.42.00", Product = ProductFamily.XTL5000)]
        [HostNode(ConstConstraintType.Default, "CP_RASDATAITEM")]
        public static string RASAlias_DefaultNone(INode self)
        {
            return CP_RASDATAITEM_Lov.NONE.Key;
        }
    }
}
