/*
 * Maps job ticket network settings between UI fields and codeplug fields. UnPack of the server ID
 * builds one integer from the CP values of gateway address octet fields 3, 2 and 1, placed in the
 * low, middle and high bytes. The gateway address is handled by paired converters: one unpack-only
 * converter joins the four octet fields with '.', and four pack-only converters are each given the
 * joined field name, the '.' separator and their own position 0 to 3.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.JobTickets
{
    [BLValueConverter("JobTickets", "NETSET_JOBTICKETSERVERID", ProductFamily.MOTOTRBO_CAPACITYMAX, "11.00.00")]
    public class JobTickets_ServerID_Converter : UnpackOnlyConverter
    {

        /// <summary>
        /// Unpacks the specified dl field.
        /// </summary>
        /// <param name="dlField">The dl field.</param>
        public override void UnPack(IField dlField)
        {
            // Field 3 goes into the lowest byte and field 1 into bits 16 to 23, so these three
            // names set the byte order of the ID.
            IIntegerField firstILAddField = dlField.GetSibling("NETSET_JOBTICKETGATEWAYIPADDRESS3") as IIntegerField;
            IIntegerField secondILAddField = dlField.GetSibling("NETSET_JOBTICKETGATEWAYIPADDRESS2") as IIntegerField;
            IIntegerField ThirdILAddField = dlField.GetSibling("NETSET_JOBTICKETGATEWAYIPADDRESS1") as IIntegerField;

            IIntegerField idField = dlField as IIntegerField;
            // Example: CP values 5, 1 and 10 in fields 3, 2 and 1 give 5 + (1 << 8) + (10 << 16) =
            // 655621.
            idField.Value = System.Convert.ToInt32(firstILAddField.CPValue, NumberFormatInfo.InvariantInfo)
                + (System.Convert.ToInt32(secondILAddField.CPValue, NumberFormatInfo.InvariantInfo) << 8)
                + (System.Convert.ToInt32(ThirdILAddField.CPValue, NumberFormatInfo.InvariantInfo) << 16);
        }
    }

    [BLValueConverter("JobTickets", "NETSET_JOBTICKETGATEWAYIPADDRESS", ProductFamily.MOTOTRBO_CAPACITYMAX, "11.00.00")]
    public class JobTicketsServerIP_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// The octet field names are listed in position order, 0 first, matching the indices given
        /// to the pack-only converters below.
        /// </summary>
        public JobTicketsServerIP_Converter() : base('.', "NETSET_JOBTICKETGATEWAYIPADDRESS0", "NETSET_JOBTICKETGATEWAYIPADDRESS1", "NETSET_JOBTICKETGATEWAYIPADDRESS2", "NETSET_JOBTICKETGATEWAYIPADDRESS3")
        {

        }
    }

    [BLValueConverter("JobTickets", "NETSET_JOBTICKETGATEWAYIPADDRESS0", ProductFamily.MOTOTRBO_CAPACITYMAX, "11.00.00")]
    public class NETSET_JOBTICKETGATEWAYIPADDRESS0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Position 0 here pairs with the first name in the unpack-only converter's list.
        /// </summary>
        public NETSET_JOBTICKETGATEWAYIPADDRESS0_Converter() : base("NETSET_JOBTICKETGATEWAYIPADDRESS", '.', 0)
        {

        }
    }

    [BLValueConverter("JobTickets", "NETSET_JOBTICKETGATEWAYIPADDRESS1", ProductFamily.MOTOTRBO_CAPACITYMAX, "11.00.00")]
    public class NETSET_JOBTICKETGATEWAYIPADDRESS1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NETSET_JOBTICKETGATEWAYIPADDRESS1_Converter() : base("NETSET_JOBTICKETGATEWAYIPADDRESS", '.', 1)
        {

        }
    }

    [BLValueConverter("JobTickets", "NETSET_JOBTICKETGATEWAYIPADDRESS2", ProductFamily.MOTOTRBO_CAPACITYMAX, "11.00.00")]
    public class NETSET_JOBTICKETGATEWAYIPADDRESS2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NETSET_JOBTICKETGATEWAYIPADDRESS2_Converter() : base("NETSET_JOBTICKETGATEWAYIPADDRESS", '.', 2)
        {

        }
    }

    [BLValueConverter("JobTickets", "NETSET_JOBTICKETGATEWAYIPADDRESS3", ProductFamily.MOTOTRBO_CAPACITYMAX, "11.00.00")]
    public class NETSET_JOBTICKETGATEWAYIPADDRESS3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NETSET_JOBTICKETGATEWAYIPADDRESS3_Converter() : base("NETSET_JOBTICKETGATEWAYIPADDRESS", '.', 3)
        {

        }
    }
}
