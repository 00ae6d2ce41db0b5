/*
 * Supplies constraint callbacks for the conventional personality's transmit-timeout fields: a
 * minimum for CP_TOT, and editability rules for the timeout type, cumulative reset duration and
 * rekey delay. Each callback receives the node it constrains and reads its sibling fields or
 * channel type. A CP_TOT value equal to the Infinite list value locks both the type and the
 * rekey-delay fields.
 */
using System.Linq;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal
{
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.Internal)]
    public static class Tot
    {
        [ProductCPVersion(Product = ProductFamily.Tait7100)]
        [HostNode("Min", "CP_TOT")]
        public static int TOT_sec_Mat_min(INode self)
        {
            IIntegerField thisIntField = self.Cast<IIntegerField>();
            // In a digital conventional channel the minimum is fixed at 15; elsewhere the field
            // keeps its original minimum.
            if (thisIntField.IsInChannel(ChannelTypes.DigitalConv))
            {
                return 15;
            }
            return thisIntField.MinOriginal;
        }

        [HostNode("Editable", "CP_CTOTTYPE")]
        public static bool TOTType_Editable(INode self)
        {
            IIntegerField intField = self.GetSiblingNotNull<IIntegerField>("CP_TOT");
            if (self.IsRxTx())
            {
                return (intField.Value != CP_TOT_CustomRangeLov.Infinite.Value);
            }
            return false;
        }
        
        [HostNode("Editable", "CP_CTOTRESETDURATION")]
        public static bool CumulativeTOTResetDuration_sec_editable(INode self)
        {
            if (self.IsRxTx())
            {
                // The reset duration matters only when the timeout type is unset or cumulative.
                return self.ListFieldIsNullOrEquals("CP_CTOTTYPE", CP_CTOTTYPE_Lov.CUMULATIVE.Key);
            }
            return false;
        }

        [HostNode("Editable", "CP_TOTREKEYDELAY")]
        public static bool TOTRekeyDelay_sec_Editable(INode self)
        {
            IIntegerField intField = self.GetSiblingNotNull<IIntegerField>("CP_TOT");
            // Unlike the other two checks, this one tests for a receive-only channel rather than
            // requiring an Rx/Tx one.
            if (self.IsRxOnly() || intField.Value == CP_TOT_CustomRangeLov.Infinite.Value)
            {
                return false;
            }
            return true;
        }

    }
}
