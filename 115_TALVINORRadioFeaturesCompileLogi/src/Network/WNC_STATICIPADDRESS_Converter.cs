using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.CompileLogic.BLValueConverters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    /// <summary>
    /// The combined address converter only unpacks, spreading a dotted string over the four part
    /// fields; the per-part converters below do the packing.
    /// </summary>
    [BLValueConverter("Network", "WNC_STATICIPADDRESS", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_STATICIPADDRESS_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Part names are listed in order, so the first dotted segment maps to WNC_STATICIPADDRESS0
        /// and the last to WNC_STATICIPADDRESS3.
        /// </summary>
        public WNC_STATICIPADDRESS_Converter()
            : base
            (
                '.',
                new string[]{"WNC_STATICIPADDRESS0", "WNC_STATICIPADDRESS1", 
                              "WNC_STATICIPADDRESS2", "WNC_STATICIPADDRESS3"}
            )
        {
        }
    }
    /// <summary>
    /// Each part converter only packs, taking one segment of WNC_STATICIPADDRESS by its zero-based
    /// index after splitting on '.'.
    /// </summary>
    [BLValueConverter("Network", "WNC_STATICIPADDRESS0", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_STATICIPADDRESS0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_STATICIPADDRESS0_Converter()
            : base("WNC_STATICIPADDRESS", '.', 0)
        {
        }
    }
    [BLValueConverter("Network", "WNC_STATICIPADDRESS1", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_STATICIPADDRESS1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_STATICIPADDRESS1_Converter()
            : base("WNC_STATICIPADDRESS", '.', 1)
        {
        }
    }
    [BLValueConverter("Network", "WNC_STATICIPADDRESS2", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_STATICIPADDRESS2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_STATICIPADDRESS2_Converter()
            : base("WNC_STATICIPADDRESS", '.', 2)
        {
        }
    }
    [BLValueConverter("Network", "WNC_STATICIPADDRESS3", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_STATICIPADDRESS3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_STATICIPADDRESS3_Converter()
            : base("WNC_STATICIPADDRESS", '.', 3)
        {
        }
    }




    /// <summary>
    /// Same split as the static address: this unpacks into the four WNC_SUBNETMASK part fields.
    /// </summary>
    [BLValueConverter("Network", "WNC_SUBNETMASK", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_SUBNETMASK_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Order matters: the first segment of the mask goes to WNC_SUBNETMASK0.
        /// </summary>
        public WNC_SUBNETMASK_Converter()
            : base
            (
                '.',
                new string[]{"WNC_SUBNETMASK0", "WNC_SUBNETMASK1", 
                              "WNC_SUBNETMASK2", "WNC_SUBNETMASK3"}
            )
        {
        }
    }
    [BLValueConverter("Network", "WNC_SUBNETMASK0", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_SUBNETMASK0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_SUBNETMASK0_Converter()
            : base("WNC_SUBNETMASK", '.', 0)
        {
        }
    }
    /// <summary>
    /// Packs the second segment of WNC_SUBNETMASK.
    /// </summary>
    [BLValueConverter("Network", "WNC_SUBNETMASK1", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_SUBNETMASK1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_SUBNETMASK1_Converter()
            : base("WNC_SUBNETMASK", '.', 1)
        {
        }
    }
    /// <summary>
    /// Packs the third segment of WNC_SUBNETMASK.
    /// </summary>
    [BLValueConverter("Network", "WNC_SUBNETMASK2", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_SUBNETMASK2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_SUBNETMASK2_Converter()
            : base("WNC_SUBNETMASK", '.', 2)
        {
        }
    }
    [BLValueConverter("Network", "WNC_SUBNETMASK3", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_SUBNETMASK3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_SUBNETMASK3_Converter()
            : base("WNC_SUBNETMASK", '.', 3)
        {
        }
    }





    /// <summary>
    /// Unpacks the dotted gateway address into the four WNC_DEFAULTGATEWAY part fields.
    /// </summary>
    [BLValueConverter("Network", "WNC_DEFAULTGATEWAY", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_DEFAULTGATEWAY_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// The first segment goes to WNC_DEFAULTGATEWAY0, the last to WNC_DEFAULTGATEWAY3.
        /// </summary>
        public WNC_DEFAULTGATEWAY_Converter()
            : base
            (
                '.',
                new string[]{"WNC_DEFAULTGATEWAY0", "WNC_DEFAULTGATEWAY1", 
                              "WNC_DEFAULTGATEWAY2", "WNC_DEFAULTGATEWAY3"}
            )
        {
        }
    }
    /// <summary>
    /// Packs the first segment of WNC_DEFAULTGATEWAY.
    /// </summary>
    [BLValueConverter("Network", "WNC_DEFAULTGATEWAY0", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_DEFAULTGATEWAY0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_DEFAULTGATEWAY0_Converter()
            : base("WNC_DEFAULTGATEWAY", '.', 0)
        {
        }
    }
    /// <summary>
    /// Packs the second segment of WNC_DEFAULTGATEWAY.
    /// </summary>
    [BLValueConverter("Network", "WNC_DEFAULTGATEWAY1", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_DEFAULTGATEWAY1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_DEFAULTGATEWAY1_Converter()
            : base("WNC_DEFAULTGATEWAY", '.', 1)
        {
        }
    }
    /// <summary>
    /// Packs the third segment of WNC_DEFAULTGATEWAY.
    /// </summary>
    [BLValueConverter("Network", "WNC_DEFAULTGATEWAY2", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_DEFAULTGATEWAY2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_DEFAULTGATEWAY2_Converter()
            : base("WNC_DEFAULTGATEWAY", '.', 2)
        {
        }
    }
    /// <summary>
    /// Packs the fourth segment of WNC_DEFAULTGATEWAY.
    /// </summary>
    [BLValueConverter("Network", "WNC_DEFAULTGATEWAY3", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_DEFAULTGATEWAY3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_DEFAULTGATEWAY3_Converter()
            : base("WNC_DEFAULTGATEWAY", '.', 3)
        {
        }
    }




    /// <summary>
    /// Unpacks the dotted primary DNS address into the four WNC_PRIMARYDNSSERVER part fields.
    /// </summary>
    [BLValueConverter("Network", "WNC_PRIMARYDNSSERVER", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_PRIMARYDNSSERVER_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// The array order fixes which segment each part field receives.
        /// </summary>
        public WNC_PRIMARYDNSSERVER_Converter()
            : base
            (
                '.',
                new string[]{"WNC_PRIMARYDNSSERVER0", "WNC_PRIMARYDNSSERVER1", 
                              "WNC_PRIMARYDNSSERVER2", "WNC_PRIMARYDNSSERVER3"}
            )
        {
        }
    }
    /// <summary>
    /// Packs the first segment of WNC_PRIMARYDNSSERVER.
    /// </summary>
    [BLValueConverter("Network", "WNC_PRIMARYDNSSERVER0", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_PRIMARYDNSSERVER0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_PRIMARYDNSSERVER0_Converter()
            : base("WNC_PRIMARYDNSSERVER", '.', 0)
        {
        }
    }
    /// <summary>
    /// Packs the second segment of WNC_PRIMARYDNSSERVER.
    /// </summary>
    [BLValueConverter("Network", "WNC_PRIMARYDNSSERVER1", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_PRIMARYDNSSERVER1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_PRIMARYDNSSERVER1_Converter()
            : base("WNC_PRIMARYDNSSERVER", '.', 1)
        {
        }
    }
    /// <summary>
    /// Packs the third segment of WNC_PRIMARYDNSSERVER.
    /// </summary>
    [BLValueConverter("Network", "WNC_PRIMARYDNSSERVER2", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_PRIMARYDNSSERVER2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_PRIMARYDNSSERVER2_Converter()
            : base("WNC_PRIMARYDNSSERVER", '.', 2)
        {
        }
    }
    /// <summary>
    /// Packs the fourth segment of WNC_PRIMARYDNSSERVER.
    /// </summary>
    [BLValueConverter("Network", "WNC_PRIMARYDNSSERVER3", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_PRIMARYDNSSERVER3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_PRIMARYDNSSERVER3_Converter()
            : base("WNC_PRIMARYDNSSERVER", '.', 3)
        {
        }
    }



    /// <summary>
    /// Unpacks the dotted secondary DNS address into the four WNC_SECONDARYDNSSERVER part fields.
    /// </summary>
    [BLValueConverter("Network", "WNC_SECONDARYDNSSERVER", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_SECONDARYDNSSERVER_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// The array order fixes which segment each part field receives.
        /// </summary>
        public WNC_SECONDARYDNSSERVER_Converter()
            : base
            (
                '.',
                new string[]{"WNC_SECONDARYDNSSERVER0", "WNC_SECONDARYDNSSERVER1", 
                              "WNC_SECONDARYDNSSERVER2", "WNC_SECONDARYDNSSERVER3"}
            )
        {
        }
    }
    /// <summary>
    /// Packs the first segment of WNC_SECONDARYDNSSERVER.
    /// </summary>
    [BLValueConverter("Network", "WNC_SECONDARYDNSSERVER0", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_SECONDARYDNSSERVER0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_SECONDARYDNSSERVER0_Converter()
            : base("WNC_SECONDARYDNSSERVER", '.', 0)
        {
        }
    }
    /// <summary>
    /// Packs the second segment of WNC_SECONDARYDNSSERVER.
    /// </summary>
    [BLValueConverter("Network", "WNC_SECONDARYDNSSERVER1", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_SECONDARYDNSSERVER1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_SECONDARYDNSSERVER1_Converter()
            : base("WNC_SECONDARYDNSSERVER", '.', 1)
        {
        }
    }
    /// <summary>
    /// Packs the third segment of WNC_SECONDARYDNSSERVER.
    /// </summary>
    [BLValueConverter("Network", "WNC_SECONDARYDNSSERVER2", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_SECONDARYDNSSERVER2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_SECONDARYDNSSERVER2_Converter()
            : base("WNC_SECONDARYDNSSERVER", '.', 2)
        {
        }
    }
    /// <summary>
    /// Packs the fourth segment of WNC_SECONDARYDNSSERVER.
    /// </summary>
    [BLValueConverter("Network", "WNC_SECONDARYDNSSERVER3", ProductFamily.DM4400, "09.01.00")] //Override, for the CPS version <09.01.00>, the min version of WLAN Bridge FOTA is <09.01.00>.
    public class WNC_SECONDARYDNSSERVER3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public WNC_SECONDARYDNSSERVER3_Converter()
            : base("WNC_SECONDARYDNSSERVER", '.', 3)
        {
        }
    }
}
