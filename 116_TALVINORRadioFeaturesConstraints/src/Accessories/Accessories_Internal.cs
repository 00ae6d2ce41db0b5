/*
 * These constraint rules for accessory settings decide whether a field is editable or visible, and
 * fill in dependent values from the state of sibling fields. Each public method is bound to one or
 * more node names through HostNode attributes, with a role of Editable, Visible or
 * PassiveValueSetter. Every rule reads sibling values through GetSibling and either returns a flag
 * or writes into the node it is given. GPIO pin direction and active level are derived from each
 * pin's function-select sibling. That sibling is found through two name maps, which are filled by
 * the field initializer and the static constructor before any rule can run.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System.Collections.Generic;


namespace TALVINOR.RadioFeatures.Constraints.Accessories
{
    /// <summary>
    /// The class attribute files every rule here under Accessories and the ONSETVALUE level, and
    /// each method adds its own node bindings through HostNode attributes.
    /// </summary>
    [ConstraintSettingClass("Accessories", ConstraintLevel.ONSETVALUE)]
    public static class Accessories_Internal
    {
        /// <summary>
        /// Maps a pin direction node name, such as AC_GPIO3, to its function-select sibling,
        /// AC_GPIO3FS. It is filled only in the static constructor, and GPIO_ValueSetter indexes it
        /// directly, so a bound name missing from it throws KeyNotFoundException.
        /// </summary>
        private static Dictionary<string, string> _reverseNodeMapping;

        /// <summary>
        /// Maps each active-level node name to its function-select sibling for pins 1 to 12.
        /// GPIO_ActiveLevel reads it with TryGetValue, so a name that is not listed is skipped
        /// without error.
        /// </summary>
        private static Dictionary<string, string> AL_FS_Field_Map = new Dictionary<string, string>() {
            { "AC_GPIO1AL" , "AC_GPIO1FS"},
            { "AC_GPIO2AL" , "AC_GPIO2FS"},
            { "AC_GPIO3AL" , "AC_GPIO3FS"},
            { "AC_GPIO4AL" , "AC_GPIO4FS"},
            { "AC_GPIO5AL" , "AC_GPIO5FS"},
            { "AC_GPIO6AL" , "AC_GPIO6FS"},
            { "AC_GPIO7AL" , "AC_GPIO7FS"},
            { "AC_GPIO8AL" , "AC_GPIO8FS"},
            { "AC_GPIO9AL" , "AC_GPIO9FS"},
            { "AC_GPIO10AL" , "AC_GPIO10FS"},
            { "AC_GPIO11AL" , "AC_GPIO11FS"},
            { "AC_GPIO12AL" , "AC_GPIO12FS"},
        };

        #region AudioPriority and Repeat Audio Priority
        /// <summary>
        ///  if(Control Mode == “External Control”) Audio Priority = NOT EDITABLE
        /// </summary>
        /// <param name="self">BR_CALLPREEPTNPRY or AC_REPEATAUDIOPRIORITY</param>
        [HostNode("Editable", "BR_CALLPREEPTNPRY")]
        [HostNode("Editable", "AC_REPEATAUDIOPRIORITY")]
        public static bool AudioPriority_Editable(INode self)
        {
            // Editable by default, and locked only when external transmit control is on.
            bool rst = true;
            // The sibling must exist and be a boolean field, because otherwise the as-cast yields
            // null and reading Value throws.
            if ((self.GetSibling("BR_EXTTXCTRLMODE") as IBoolField).Value)
            {
                rst = false;
            }
            return rst;
        }
        #endregion

        #region TX Guard Tone/Local/Manual/Alert Tone
        /// <summary>
        /// if(Acc Remote Control Mode == /None/ or /DC Key/) Select Allowed = false;
        /// </summary>
        /// <param name="self">TX Guard Tone or Local/Manual/Alert Tone</param>
        [HostNode("Editable", "BR_WLTXGUARDTONE")]
        [HostNode("Editable", "BR_WLHLGTALCMODE")]
        public static bool TXGuardTone_Editable(INode self)
        {
            bool rst = true;
            // The remote control mode sibling must be a list field, because a null cast here would
            // throw on the Value read.
            IListField listFld = self.GetSibling("BR_WLREMCONMODE") as IListField;
            // Two modes lock these fields, NONE and DC, and every other mode key, including one
            // this code does not name, leaves them editable.
            if (listFld.Value == BR_WLREMCONMODE_Lov.NONE.Key
                || listFld.Value == BR_WLREMCONMODE_Lov.DC.Key)
            {
                rst = false;
            }
            return rst;
        }
        #endregion

        #region PTT Drop Dout Timer/Monitor Mode/ms
        /// <summary>
        /// if(Acc Remote Control Mode == /None/) Select Allowed = false;
        /// </summary>
        /// <param name="self">PTT Drop Dout Timer or Monitor Mode or PTT Drop Dout Timer/ms</param>
        [HostNode("Editable", "BR_WLPTTDROPOUTTIMER")]
        [HostNode("Editable", "BR_WLMONITORMODE")]
        [HostNode("Editable", "BR_WLRVRTCI")]
        [HostNode("Editable", "BR_WLRVRTCI_Zone")]
        public static bool PTTDropoutTimer_ms_Editable(INode self)
        {
            bool rst = true;
            IListField listFld = self.GetSibling("BR_WLREMCONMODE") as IListField;
            // Only NONE locks here, so DC stays editable, unlike the guard tone rule above. The
            // revert channel fields bound here are also reset by RevertChannel_ValueSetter under
            // NONE, so in that mode they are both locked and cleared.
            if (listFld.Value == BR_WLREMCONMODE_Lov.NONE.Key)
            {
                rst = false;
            }
            return rst;
        }
        #endregion

        #region TRC Tone 1-16
        /// <summary>
        /// TRC Tone 1-16 Marked as Avoid if (Acc Remote Control Mode != TRC with User Selectable Frequency) 
        /// </summary>
        /// <param name="self">TRC Tone 1-16</param>
        [HostNode("Editable", "BR_WLTRC7TONEFREQ1FUNCTIONSELECTION")]
        [HostNode("Editable", "BR_WLTRC7TONEFREQ2FUNCTIONSELECTION")]
        [HostNode("Editable", "BR_WLTRC7TONEFREQ3FUNCTIONSELECTION")]
        [HostNode("Editable", "BR_WLTRC7TONEFREQ4FUNCTIONSELECTION")]
        [HostNode("Editable", "BR_WLTRC7TONEFREQ5FUNCTIONSELECTION")]
        [HostNode("Editable", "BR_WLTRC7TONEFREQ6FUNCTIONSELECTION")]
        [HostNode("Editable", "BR_WLTRC7TONEFREQ7FUNCTIONSELECTION")]
        [HostNode("Editable", "BR_WLTRC7TONEFREQ8FUNCTIONSELECTION")]
        [HostNode("Editable", "BR_WLTRC7TONEFREQ9FUNCTIONSELECTION")]
        [HostNode("Editable", "BR_WLTRC7TONEFREQ10FUNCTIONSELECTION")]
        [HostNode("Editable", "BR_WLTRC7TONEFREQ11FUNCTIONSELECTION")]
        [HostNode("Editable", "BR_WLTRC7TONEFREQ12FUNCTIONSELECTION")]
        [HostNode("Editable", "BR_WLTRC7TONEFREQ13FUNCTIONSELECTION")]
        [HostNode("Editable", "BR_WLTRC7TONEFREQ14FUNCTIONSELECTION")]
        [HostNode("Editable", "BR_WLTRC7TONEFREQ15FUNCTIONSELECTION")]
        [HostNode("Editable", "BR_WLTRC7TONEFREQ16FUNCTIONSELECTION")]
        public static bool TRCTone_Editable(INode self)
        {
            // The default is reversed from the rules above: the tone function fields start locked
            // and open only for one mode.
            bool rst = false;
            IListField listFld = self.GetSibling("BR_WLREMCONMODE") as IListField;
            // Only the TRC_FREQUENCE key unlocks them, and any other mode, NONE included, leaves
            // all sixteen tone fields read-only.
            if (listFld.Value == BR_WLREMCONMODE_Lov.TRC_FREQUENCE.Key)
            {
                rst = true;
            }
            return rst;
        }
        #endregion

        #region Revert Channel Zone/Channel
        /// <summary>
        /// if (Acc Remote Control Mode == /None/) Key values preserved  
        /// </summary>
        /// <param name="self">Revert Channel Zone or Revert Channel</param>
        [HostNode("PassiveValueSetter", "BR_WLRVRTCI_Zone")]
        [HostNode("PassiveValueSetter", "BR_WLRVRTCI")]
        public static void RevertChannel_ValueSetter(INode self)
        {
            // The reset happens only when the mode is NONE, and any other mode leaves the stored
            // reference untouched. The node given must be a reference field for the Reset call to
            // succeed.
            if ((self.GetSibling("BR_WLREMCONMODE") as IListField).Value == BR_WLREMCONMODE_Lov.NONE.Key)
            {
                (self as IRefField).Reset();
            }
        }
        #endregion

        #region Status Tone\Rx Guard Tone\Repeater Fall Back Timer\RX Squelch, Acc via 2W4W
        /// <summary>
        /// Acc via 2W4W Mode = off
        /// </summary>
        /// <param name="self">Indicates 
        /// 1. Status Tone 
        /// 2. Rx Guard Tone 
        /// 3. Repeater Fall Back Timer 
        /// 4. RX Squelch</param>
        [HostNode("Editable", "BR_WLSTATUSTONE")]
        [HostNode("Editable", "BR_WLRXGUARDTONE")]
        [HostNode("Editable", "BR_WLREPFBTIMER")]
        [HostNode("Editable", "BR_WLRXSQMODE")]
        public static bool StatusTone_Editable(INode self)
        {
            bool rst = true;
            // Only the STR_2WIRE value of the 2W4W mode locks these four fields, and every other
            // value leaves them editable.
            if ((self.GetSibling("BR_WL2W4WMODE") as IListField).Value == BR_WL2W4WMODE_Lov.STR_2WIRE.Key)
            {
                rst = false;
            }
            return rst;
        }
        #endregion

        #region GPIO Pins i.o. is not controlled by the Flexi Data
        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated key, so each pin name may be
        /// registered only once.
        /// </summary>
        private static void AddFieldToMapping(string GPIO_Pin, string GPIO_FS)
        {
            _reverseNodeMapping.Add(GPIO_Pin, GPIO_FS);
        }

        /// <summary>
        /// The language runs the static constructor once, before any member of the class is first
        /// used, so the map is complete before GPIO_ValueSetter can index it. Pin 10 is registered
        /// before pin 9, which has no effect on lookups.
        /// </summary>
        static Accessories_Internal()
        {
            _reverseNodeMapping = new Dictionary<string, string>();
            AddFieldToMapping("AC_GPIO1", "AC_GPIO1FS");
            AddFieldToMapping("AC_GPIO2", "AC_GPIO2FS");
            AddFieldToMapping("AC_GPIO3", "AC_GPIO3FS");
            AddFieldToMapping("AC_GPIO4", "AC_GPIO4FS");
            AddFieldToMapping("AC_GPIO5", "AC_GPIO5FS");
            AddFieldToMapping("AC_GPIO6", "AC_GPIO6FS");
            AddFieldToMapping("AC_GPIO7", "AC_GPIO7FS");
            AddFieldToMapping("AC_GPIO8", "AC_GPIO8FS");
            AddFieldToMapping("AC_GPIO10", "AC_GPIO10FS");
            AddFieldToMapping("AC_GPIO9", "AC_GPIO9FS");
            AddFieldToMapping("AC_GPIO11", "AC_GPIO11FS");
            AddFieldToMapping("AC_GPIO12", "AC_GPIO12FS");
        }

        [HostNode("PassiveValueSetter", "AC_GPIO1")]
        [HostNode("PassiveValueSetter", "AC_GPIO2")]
        [HostNode("PassiveValueSetter", "AC_GPIO3")]
        [HostNode("PassiveValueSetter", "AC_GPIO4")]
        [HostNode("PassiveValueSetter", "AC_GPIO5")]
        [HostNode("PassiveValueSetter", "AC_GPIO6")]
        [HostNode("PassiveValueSetter", "AC_GPIO7")]
        [HostNode("PassiveValueSetter", "AC_GPIO8")]
        [HostNode("PassiveValueSetter", "AC_GPIO10")]
        [HostNode("PassiveValueSetter", "AC_GPIO9")]
        [HostNode("PassiveValueSetter", "AC_GPIO11")]
        [HostNode("PassiveValueSetter", "AC_GPIO12")]
        public static void GPIO_ValueSetter(INode self)
        {
            // The function-select sibling is found by the pin's own node name, for example
            // AC_GPIO3 to AC_GPIO3FS.
            IListField fs = self.GetSibling(_reverseNodeMapping[self.Name]) as IListField;
            IListField listFld = self as IListField;
            // The selected function fixes the pin direction: input functions set INPUT and output
            // functions set OUTPUT. Any value not listed in either group leaves the current
            // direction as it is. For example, AC_GPIO3FS = "COR" sets AC_GPIO3 to "OUTPUT", and
            // "MONITOR" sets it to "INPUT".
            switch (fs.Value)
            {
                case "EXTMICPTT":
                case "DATAPTT":
                case "TXPLINHBT":
                case "TOCREVBRSTDSBLE":
                case "RXAUDIOMUTE":
                case "EXTMICOFFHOOK":
                case "MONITOR":
                case "CHANNELSEL1":
                case "CHANNELSEL2":
                case "CHANNELSEL3":
                case "CHANNELSEL4":
                case "CHANNELSEL5":
                case "CHANNELSEL6":
                case "REQSTSEND":
                case "DATAREVERT":
                case "EXTEMRGSWTCH":
                case "IGNTIONSENSE":
                case "REPEATERDISABLE":
                case "REPEATERRESET":
                case "RPTTXPWLEVCHANGE":
                case "RPTKDWN":
                case "FCCTYPE2MONTR":
                case "EXTPTT":
                case "NFLKNOCKDOWN":
                case "GENERICINPUT1":
                case "GENERICINPUT2":
                case "GENERICINPUT3":
                case "GENERICINPUT4":
                case "GENERICINPUT5":
                case "GENERICINPUT6":
                case "SELCALL1":
                case "SELCALL2":
                case "SELCALL3":
                case "SELCALL4":
                case "SELCALL5":
                case "SELCALL6":
                case "WIRELINEMUTEINPUT":
                case "WIRELINEEXTERNALPTT":
                case "TRANSMITINHIBIT":
                case "RESPONSEINHIBIT":
                    {
                        listFld.Value = "INPUT";
                        break;
                    }
                // These functions drive a signal out of the radio, so the pin is forced to OUTPUT.
                // TRSWITCH also forces the active level HIGH in GPIO_ActiveLevel.
                case "EXTALRMHRNLGTS":      
                case "CSQDETECT":
                case "PLTLKGRPDETECT":
                case "CLEARTOSEND":
                case "INTERNALRELAY":
                case "ANTENNARELAY":
                case "RPTMAJALARM":
                case "RPTMINALARM":
                case "GENERICOUTPUT1":
                case "GENERICOUTPUT2":
                case "GENERICOUTPUT3":
                case "GENERICOUTPUT4":
                case "GENERICOUTPUT5":
                case "GENERICOUTPUT6":
                case "SLT5DECOPCTRL":
                case "COR":
                case "WIRELINEMUTEOUTPUT":
                case "WIRELINEEXTERNALCOR":
                case "TRSWITCH":
                    {
                        listFld.Value = "OUTPUT";
                        break;
                    }
            }
        }
        #endregion

        #region GPIO Active level
        [HostNode("PassiveValueSetter", "AC_GPIO1AL")]
        [HostNode("PassiveValueSetter", "AC_GPIO2AL")]
        [HostNode("PassiveValueSetter", "AC_GPIO3AL")]
        [HostNode("PassiveValueSetter", "AC_GPIO4AL")]
        [HostNode("PassiveValueSetter", "AC_GPIO5AL")]
        [HostNode("PassiveValueSetter", "AC_GPIO6AL")]
        [HostNode("PassiveValueSetter", "AC_GPIO7AL")]
        [HostNode("PassiveValueSetter", "AC_GPIO8AL")]
        [HostNode("PassiveValueSetter", "AC_GPIO10AL")]
        [HostNode("PassiveValueSetter", "AC_GPIO9AL")]
        [HostNode("PassiveValueSetter", "AC_GPIO11AL")]
        [HostNode("PassiveValueSetter", "AC_GPIO12AL")]
        public static void GPIO_ActiveLevel(INode self)
        {
            string strNode;
            // Active-level node names that are not in AL_FS_Field_Map are ignored.
            if (AL_FS_Field_Map.TryGetValue(self.Name, out strNode))
            {
                IListField fs = self.GetSibling(strNode) as IListField;
                IListField al = self as IListField;
                // Only TRSWITCH forces a value, and every other function leaves the active level
                // as the user set it. For example, AC_GPIO7FS = "TRSWITCH" sets AC_GPIO7AL to
                // "HIGH", and the direction rule also makes AC_GPIO7 an OUTPUT.
                switch (fs.Value)
                {
                    case "TRSWITCH":
                        {
                                al.Value = "HIGH";
                            break;
                        }
                    default:break;
                }
            }
        }
        #endregion set GPIO

        #region AC_GPIO5 is not visible for CAPRI_SLT800
        /// <summary>
        /// set AC_GPIO5 not visable for CAPRI_SLT800
        /// </summary>
        [HostNode("Visible", "AC_GPIO5")]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CAPRI_SLT800)]
        public static bool AC_GPIO5_Visible(INode self)
        {
            // The rule returns false without checking anything, and its ProductCPVersion attribute
            // ties it to the CAPRI_SLT800 family. AC_GPIO5 is therefore hidden wherever this rule
            // applies.
            return false;
        }
        #endregion

        #region AC_GPIO5FS/AC_GPIO5DB/AC_GPIO5AL is not visible for Rabbit
        /// <summary>
        /// set AC_GPIO5AL/AC_GPIO5DB/AC_GPIO5FS not visable for Rabbit
        /// </summary>
        [HostNode("Visible", "AC_GPIO5FS")]
        [HostNode("Visible", "AC_GPIO5DB")]
        [HostNode("Visible", "AC_GPIO5AL")]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.RABBIT)]
        public static bool AC_GPIO5FS_Visible(INode self)
        {
            // This rule always returns false, so the function, DB and active-level fields of pin 5
            // are hidden for the RABBIT family it is tied to.
            return false;
        }
        #endregion

        #region AC_GPIO5_ENABLEGPSREPORT is not visible for Atlas
        /// <summary>
        /// set AC_GPIO5_ENABLEGPSREPORT invisable for Atlas
        /// </summary>
        [HostNode("Visible", "AC_GPIO5_ENABLEGPSREPORT")]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ATLAS)]
        public static bool AC_GPIO5_ENABLEGPSREPORT_Visible(INode self)
        {
            // This rule always returns false, so pin 5's GPS report option is hidden for the ATLAS
            // family. Pin 5 is also absent from the editable rule below.
            return false;
        }
        #endregion

        #region BSE Built-In-Microphone Call Target Id
        /// <summary>
        /// if(PTT Call Type == /AllCall/) Editable = false;
        /// </summary>
        /// <param name="self">Built-In-Microphone Call Target Id</param>
        [HostNode("Editable", "BRDA_MICROPHONECALLTARGETID")]
        public static bool BRDA_MICROPHONECALLTARGETID_Editable(INode self)
        {
            // Editable unless the call type is ALLCALL, and the else branch only restates the
            // default.
            bool rst = true;
            IListField listFld = self.GetSibling("BRDA_MICROPHONECALLTYPE") as IListField;
            if (listFld.Value == BRDA_MICROPHONECALLTYPE_Lov.ALLCALL.Key)
            {
                rst = false;
            }
            else
            {
                rst = true;
            }
            return rst;
        }
        #endregion

        #region GPIO Pins e.o. Editable
        /// <summary>
        /// GPIO Pins E.O.x is Editable if Control Function is either “TLM TryOn Vio 1-5” or “Generic/Remote Input 1-6"
        /// </summary>
        [HostNode("Editable", "AC_GPIO1_ENABLEGPSREPORT")]
        [HostNode("Editable", "AC_GPIO2_ENABLEGPSREPORT")]
        [HostNode("Editable", "AC_GPIO3_ENABLEGPSREPORT")]
        [HostNode("Editable", "AC_GPIO4_ENABLEGPSREPORT")]
        [HostNode("Editable", "AC_GPIO6_ENABLEGPSREPORT")]
        [HostNode("Editable", "AC_GPIO7_ENABLEGPSREPORT")]
        [HostNode("Editable", "AC_GPIO8_ENABLEGPSREPORT")]
        [HostNode("Editable", "AC_GPIO10_ENABLEGPSREPORT")]
        public static bool AC_GPIO_ENABLEGPSREPORT_Editable(INode self)
        {
            bool rst = false;
            // The function-select sibling name is built by swapping the suffix, for example
            // AC_GPIO4_ENABLEGPSREPORT becomes AC_GPIO4FS. Pins 5, 9, 11 and 12 are not bound to
            // this rule.
            string gpioName = self.Name.Replace("_ENABLEGPSREPORT", "FS");
            IListField listFld = self.GetSibling(gpioName) as IListField;
            
            // Eleven exact, case-sensitive values unlock the GPS report option: TLMTRYVIO1 to 5
            // and GENERICINPUT1 to 6. The GENERICINPUT values also make the pin an INPUT through
            // GPIO_ValueSetter.
            if (listFld.Value == "TLMTRYVIO1"
                || listFld.Value == "TLMTRYVIO2"
                || listFld.Value == "TLMTRYVIO3"
                || listFld.Value == "TLMTRYVIO4"
                || listFld.Value == "TLMTRYVIO5"
                || listFld.Value == "GENERICINPUT1"
                || listFld.Value == "GENERICINPUT2"
                || listFld.Value == "GENERICINPUT3"
                || listFld.Value == "GENERICINPUT4"
                || listFld.Value == "GENERICINPUT5"
                || listFld.Value == "GENERICINPUT6")
            {
                rst = true;
            }
            return rst;
        }
        #endregion
    }
}
