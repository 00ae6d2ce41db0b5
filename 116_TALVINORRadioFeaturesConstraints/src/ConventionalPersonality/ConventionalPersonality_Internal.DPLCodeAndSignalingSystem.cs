/*
 * Declares per-field constraint rules for a conventional personality record. HostNode attributes
 * bind each rule to a field key and a constraint kind, such as visibility, editability, maximum,
 * validity, reference-set list, pre-check or passive value setting. Most rules read a sibling
 * field, usually the channel type CP_PERSTYPE or a squelch type, and compare its value with
 * list-of-value keys. The channel-type visibility rules share one shape: a fixed array of channel
 * types and a negated Any over their keys. Several editable rules are paired with passive value
 * setters that reuse the same helper and reset the field when it may not be edited. The RX-only
 * check of the parent record links the editable, setter and pre-check rules for the signaling and
 * emergency systems.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System.Collections.Generic;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality
{
    public static partial class ConventionalPersonality_Internal
    {
        #region Visible
        /// <summary>
        /// Returns false for the four channel types listed below and true for any other channel
        /// type string. For example, a channelType equal to DMR3TRUNKING's key hides
        /// CP_VOICEPRIVACYEN.
        /// </summary>
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_VOICEPRIVACYEN")]
        public static bool Privacy_ChannelType_Visible(INode self, string channelType)
        {
            var privacyChannelTypes = new[]
                {
                    CP_PERSTYPE_Lov.DGTLCONV6PT25,
                    CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                    CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV,
                    CP_PERSTYPE_Lov.DMR3TRUNKING
                };

            // Compares the raw channelType string with each key, so a string that matches no key
            // returns true.
            return !privacyChannelTypes.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// One rule serves both CP_TOT and CP_TXPWR, so changing this list changes both fields.
        /// Eleven channel types are excluded here, more than the six that PowerLevel_Visible passes
        /// to its applicability check for the same two fields.
        /// </summary>
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_TOT")]
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_TXPWR")]
        public static bool TOT_sec_Visible(INode self, string channelType)
        {
            var notApplicableChannelTypes = new[]
                {
                CP_PERSTYPE_Lov.ANLGCONV,
                CP_PERSTYPE_Lov.SELECT5,
                CP_PERSTYPE_Lov.DGTLCONV6PT25,
                CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.CAPPLUSVOICECONV,
                CP_PERSTYPE_Lov.CAPPLUSDATACONV,
                CP_PERSTYPE_Lov.DMM,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV,
                CP_PERSTYPE_Lov.DMR3TRUNKING
            };

            return !notApplicableChannelTypes.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// Bound only for the APX product family, this rule drives both Visible and Applicable for
        /// CP_TOT and CP_TXPWR. Its result comes entirely from
        /// FieldValueRelatedUtil.ChannelField_Applicable, given the field and the six channel types
        /// below.
        /// </summary>
        [HostNode(ConstraintType.Visible, "CP_TXPWR")]
        [HostNode(ConstraintType.Applicable, "CP_TXPWR")]
        [HostNode(ConstraintType.Visible, "CP_TOT")]
        [HostNode(ConstraintType.Applicable, "CP_TOT")]
        [ProductCPVersion(Product = ProductFamily.APX)]
        public static bool PowerLevel_Visible(INode self)
        {
            var visibleChannelTypes = new[]
                {
                CP_PERSTYPE_Lov.ANLGCONV,
                CP_PERSTYPE_Lov.SELECT5,
                CP_PERSTYPE_Lov.DGTLCONV6PT25,
                CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.DMR3TRUNKING
            };

            return FieldValueRelatedUtil.ChannelField_Applicable(self, visibleChannelTypes);
        }

        /// <summary>
        /// Shared by seven fields. Only ANLGCONV and DGTLCONV6PT25 hide them, so every other
        /// channel type string returns true.
        /// </summary>
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_TOTWRN")]
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_SPKRSTATE")]
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_AFCEN")]
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_VOICELMT")]
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_DATALMT")]
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_CHASSGNTYPE")]
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_RXSIGTY")]
        public static bool CP_TOTWRN_ChannelType_Visible(INode self, string channelType)
        {
            var notApplicableChannelTypes = new[]
                {
                CP_PERSTYPE_Lov.ANLGCONV,
                CP_PERSTYPE_Lov.DGTLCONV6PT25,
            };

            return !notApplicableChannelTypes.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// Hidden only for the DGTLCONV6PT25 and DMR3TRUNKING channel types.
        /// </summary>
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_DIGITALORANALOGBSI")]
        public static bool CP_DIGITALORANALOGBSI_ChannelType_Visible(INode self, string channelType)
        {
            var notApplicableChannelTypes = new[]
                {
                CP_PERSTYPE_Lov.DGTLCONV6PT25,
                CP_PERSTYPE_Lov.DMR3TRUNKING
            };

            return !notApplicableChannelTypes.Any(x => x.Key == channelType);
        }
        #endregion



        #region Editable
        /// <summary>
        /// An editable check with a side effect. For a DGTLCONV6PT25 channel, the field stays
        /// editable only when CP_SYSTEMCONTROLLERMODE is true. Otherwise the rule writes ANALOGBSI
        /// into CP_DIGITALORANALOGBSI and then reports read-only. Any other channel type is
        /// editable and nothing is written.
        /// </summary>
        [HostNode(ConstraintType.Editable, "CP_DIGITALORANALOGBSI")]
        public static bool CP_DIGITALORANALOGBSI_edit(INode field)
        {
            IListField channelType = field.GetSibling("CP_PERSTYPE") as IListField;
            IListField digtalAnalogVal = field.GetSibling("CP_DIGITALORANALOGBSI") as IListField;

            if (channelType.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                IBoolField systemControllerModeVal = field.GetSibling("CP_SYSTEMCONTROLLERMODE") as IBoolField;
                if (systemControllerModeVal.Value == true)
                {
                    return true;
                }
                // The value is forced here, before returning false, so the locked field holds
                // ANALOGBSI. This rule does its own forcing rather than relying on a separate
                // passive value setter, as the other editable rules in this class do.
                digtalAnalogVal.Value = CP_DIGITALORANALOGBSI_Lov.ANALOGBSI.Key;
                return false;
            }

            return true;

        }


        #region TPLReverseBurst
        /// <summary>
        /// Returns false when the transmit squelch type CP_TXSQCHTY is CSQ or TPL, and true for any
        /// other value. This is the same test as DPLCode_Octal_CP_TXDPLCDINDEX_Utility.
        /// </summary>
        private static bool DPLTurn_OffCode_Utility(INode field)
        {
            IListField TXSQCHTY = field.GetSibling("CP_TXSQCHTY") as IListField;
            if (TXSQCHTY.Value == CP_TXSQCHTY_Lov.CSQ.Key || TXSQCHTY.Value == CP_TXSQCHTY_Lov.TPL.Key)//TXSQCHTY is CSQ/TPL
                return false;
            return true;
        }
        /// <summary>
        /// Returns false when the receive squelch type CP_XSQCHTY is CSQ or DPL, and true
        /// otherwise.
        /// </summary>
        private static bool TPLCode_Utility(INode field)
        {
            IListField XSQCHTY = field.GetSibling("CP_XSQCHTY") as IListField;
            if (XSQCHTY.Value == CP_XSQCHTY_Lov.CSQ.Key || XSQCHTY.Value == CP_XSQCHTY_Lov.DPL.Key)//XSQCHTY is CSQ/DPL
                return false;
            return true;
        }
        /// <summary>
        /// CP_REVBURST is editable unless CP_TXSQCHTY is CSQ or DPL. For example, a TPL transmit
        /// squelch keeps it editable.
        /// </summary>
        [HostNode(ConstraintType.Editable, "CP_REVBURST")]
        public static bool TPLReverseBurst_Utility_edit(INode field)
        {
            IListField TXSQCHTY = field.GetSibling("CP_TXSQCHTY") as IListField;
            if (TXSQCHTY.Value == CP_TXSQCHTY_Lov.CSQ.Key || TXSQCHTY.Value == CP_TXSQCHTY_Lov.DPL.Key)//TXSQCHTY is CSQ/DPL
                return false;
            return true;
        }
        #endregion

        /// <summary>
        /// Delegates to PLforData_Utility, so this rule and PLforData_ValueSetter always reach the
        /// same answer.
        /// </summary>
        [HostNode(ConstraintType.Editable, "CP_PLREQDATA")]
        public static bool PLforData_Editable(INode self)
        {
            return PLforData_Utility(self);
        }


        /// <summary>
        /// Runs the same editable test and calls Reset on the CP_PLREQDATA boolean whenever the
        /// field is not editable. This keeps the stored value in step with the field's locked
        /// state.
        /// </summary>
        [HostNode(ConstraintType.PassiveValueSetter, "CP_PLREQDATA")]
        public static void PLforData_ValueSetter(INode self)
        {
            IBoolField field = self as IBoolField;
            if (!PLforData_Editable(self))
            {
                field.Reset();
            }
        }
        #endregion

        #region Max
        /// <summary>
        /// For APXBT only, this caps CP_COLORCODE at 14 when the channel type is DGTLCONV6PT25 and
        /// CP_625EDMEN is true. Any other combination returns the field's MaxOriginal; for example,
        /// DGTLCONV6PT25 with CP_625EDMEN false gives MaxOriginal.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.APXBT)]
        [HostNode(ConstraintType.Max, "CP_COLORCODE")]
        public static int ColorCode_Max(INode self)
        {
            //625主页APX8500_i05.05至APX8500_06.06修改P25 12.5模拟系统,但仍然沿用“P25 12.5模拟系统”中的字段“Color Code”的最大值支持14(原始最大值15)
            var curPerstype = self.GetSibling("CP_PERSTYPE").AsListField();
            var c625EnSt = self.GetSibling("CP_625EDMEN").AsBoolField().Value;
            if ((curPerstype.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key) && c625EnSt)
            {
                return 14;
            }

            return self.AsIntegerField().MaxOriginal;
        }
        #endregion

        #region Valid

        /// <summary>
        /// Fails only for a DGTLCONV6PT25 channel with CP_625EDMEN true whose value differs from
        /// CP_RXFREQ. In that case it posts ERR_10543 and returns false. For example, RX 146.52
        /// with TX 146.53 is invalid while the flag is set, and the same pair passes once the flag
        /// is cleared.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.APXBT)]
        [HostNode(ConstraintType.Valid, "CP_TXFREQ")]
        public static bool Frequency_MHz_Par_Valid(INode self)
        {
            //spec27170：当配置“P25 12.5 模拟系统”channel时,Personality 窗口>RX Signaling > General 窗口中，
            //“Radio Frequency (e.g. 146.52)”这个字段的参数要等于Personality 窗口>TX Signaling > General 窗口中，
            //“Transmit Frequency (e.g. 146.52)”这个字段的参数.
            var curPerstype = self.GetSibling("CP_PERSTYPE").AsListField();
            if (curPerstype.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                var c625EnSt = self.GetSibling("CP_625EDMEN").AsBoolField();
                var rFreq = self.GetSibling("CP_RXFREQ").AsDecimalField();
                var currVal = self.AsDecimalField();
                // The decimal comparison is exact, so any difference, however small, fails the
                // check.
                if (c625EnSt.Value && currVal.Value != rFreq.Value)
                {
                    self.SendInvalidError(CPSErrorCodes.ERR_10543_FREQREDUP_625EDMPER_NSUPPORT);
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Complements the Valid rule above. When the same DGTLCONV6PT25 and CP_625EDMEN condition
        /// holds, CP_TXFREQ becomes read-only. The rule itself does not copy CP_RXFREQ into the
        /// field.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.APXBT)]
        [HostNode(ConstraintType.Editable, "CP_TXFREQ")]
        public static bool Frequency_MHz_Par_Editable(INode self)
        {
            //spec27170：当配置“P25 12.5 模拟系统”channel时,Personality 窗口>RX Signaling > General 窗口中，
            //“Radio Frequency (e.g. 146.52)”这个字段的参数要等于Personality 窗口>TX Signaling > General 窗口中，
            //“Transmit Frequency (e.g. 146.52)”这个字段的参数.

            //7.0(625PER)项目中增加”由P25 12.5 模拟系统”channel支持配置为by pass channel方式，即新增一配置项来支持配置为by pass channel
            var curPerstype = self.GetSibling("CP_PERSTYPE").AsListField();
            if (curPerstype.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                var c625EnSt = self.GetSibling("CP_625EDMEN").AsBoolField();
                if (c625EnSt.Value)
                    return false;
            }

            return true;
        }


        /// <summary>
        /// A per-item check for CP_PHONEGWEN. On CAPPLUSVOICECONV or LINKEDCAPPLUSVOICECONV
        /// channels, the four option keys tested below are rejected with ERR_10514. Every value is
        /// accepted on other channel types.
        /// </summary>
        [HostNode(ConstraintType.Valid_ItemValue, "CP_PHONEGWEN")]
        public static bool PhoneGateway_Valid(INode self, string value)
        {
            var curPerstype = self.GetSibling("CP_PERSTYPE").AsListField();
            if (curPerstype.Value == CP_PERSTYPE_Lov.CAPPLUSVOICECONV.Key || curPerstype.Value == CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV.Key)
            {
                if (value == CP_PHONEGWEN_Lov.MULTISITESLOT1.Key || value == CP_PHONEGWEN_Lov.MULTISITESLOT2.Key || value == CP_PHONEGWEN_Lov.SLOT1AND2WITHPRECONF1.Key || value == CP_PHONEGWEN_Lov.SLOT1AND2WITHPRECONF2.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ERR_10514_Not_Support_PhoneGateway);
                    return false;
                }
            }

            return true;
        }
        #endregion
        #region Visible
        /// <summary>
        /// Shared by four fields, which are hidden only for ANLGCONV and SELECT5.
        /// </summary>
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_SQCHCONT")]
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_RXUNMUTE")]
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_SCANREMCARSQCH")]
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_PLDEV")]
        public static bool CP_SQCHCONT_ChannelType_Visible(INode self, string channelType)
        {
            var notApplicableChannelTypes = new[]
                {
                CP_PERSTYPE_Lov.ANLGCONV,
                CP_PERSTYPE_Lov.SELECT5,
            };

            return !notApplicableChannelTypes.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// These three fields are hidden only for ANLGCONV.
        /// </summary>
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_COMPSTATE")]
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_PLREQDATA")]
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_ASTROTGSELTY")]
        public static bool CP_COMPSTATE_ChannelType_Visible(INode self, string channelType)
        {
            var notApplicableChannelTypes = new[]
                {
                CP_PERSTYPE_Lov.ANLGCONV,
            };

            return !notApplicableChannelTypes.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// Hidden only for DGTLCONV6PT25.
        /// </summary>
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_SYNCMODE")]
        public static bool CP_SYNCMODE_ChannelType_Visible(INode self, string channelType)
        {
            var notApplicableChannelTypes = new[]
                {
                CP_PERSTYPE_Lov.DGTLCONV6PT25,
            };

            return !notApplicableChannelTypes.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// Seven channel types hide CP_COLORCODE here, and any other channel type string leaves it
        /// visible.
        /// </summary>
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_COLORCODE")]
        public static bool ColorCode_ChannelType_Visible(INode self, string channelType)
        {
            var notApplicableChannelTypes = new[]
                {
                CP_PERSTYPE_Lov.DGTLCONV6PT25,
                CP_PERSTYPE_Lov.CAPPLUSVOICECONV,
                CP_PERSTYPE_Lov.CAPPLUSDATACONV,
                CP_PERSTYPE_Lov.DMM,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV,
                CP_PERSTYPE_Lov.DMR3TRUNKING
            };

            return !notApplicableChannelTypes.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// For the Custom product family, both Visible and Applicable for CP_COLORCODE are the
        /// negation of ChannelField_Applicable over a one-entry list. A true result from that
        /// helper for DMR3TRUNKING therefore hides the field.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.Custom)]
        [HostNode(ConstraintType.Visible, "CP_COLORCODE")]
        [HostNode(ConstraintType.Applicable, "CP_COLORCODE")]
        public static bool ColorCode_ChannelType_Par_Visible(INode self)
        {
            var visibleChannelTypes = new[]
                {
                CP_PERSTYPE_Lov.DMR3TRUNKING,
            };

            return !FieldValueRelatedUtil.ChannelField_Applicable(self, visibleChannelTypes);
        }

        /// <summary>
        /// Hidden for DGTLCONV6PT25, CAPPLUSVOICECONV and LINKEDCAPPLUSVOICECONV. The last two are
        /// the channel types whose values PhoneGateway_Valid filters.
        /// </summary>
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_PHONEGWEN")]
        public static bool PhoneGateway_ChannelType_Visible(INode self, string channelType)
        {
            var notApplicableChannelTypes = new[]
                {
                CP_PERSTYPE_Lov.DGTLCONV6PT25,
                CP_PERSTYPE_Lov.CAPPLUSVOICECONV,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV
            };

            return !notApplicableChannelTypes.Any(x => x.Key == channelType);
        }
        #endregion

        #region Editable
        /// <summary>
        /// The shared test for CP_PLREQDATA editability. Only an ANLGCONV channel can make it
        /// false, and then any one of three conditions does: CP_RXSIGSYSIT has IsValuePrepend set,
        /// its reference set name is SignalingSystems, or CP_XSQCHTY is CSQ. For example, ANLGCONV
        /// with a TPL receive squelch and no prepend stays editable, provided the reference set
        /// name differs from SignalingSystems.
        /// </summary>
        private static bool PLforData_Utility(INode field)
        {
            IListField curPerstype = field.GetSibling("CP_PERSTYPE") as IListField;
            if (curPerstype.Value == CP_PERSTYPE_Lov.ANLGCONV.Key)
            {
                IRefField rxSigSysIT = field.GetSibling("CP_RXSIGSYSIT") as IRefField;
                IListField XSQCHTY=field.GetSibling("CP_XSQCHTY") as IListField;
                if (rxSigSysIT.IsValuePrepend || rxSigSysIT.GetRefSetNameOfRefField() == "SignalingSystems"||XSQCHTY.Value==CP_XSQCHTY_Lov.CSQ.Key)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The editable rule and the setter for CP_RXDPLCDINDEX both use
        /// DPLCode_Octal_CP_RXDPLCDINDEX_Utility. The field is therefore locked and reset together
        /// when CP_XSQCHTY is CSQ or TPL.
        /// </summary>
        [HostNode(ConstraintType.Editable, "CP_RXDPLCDINDEX")]
        public static bool DPLCode_Octal_CP_RXDPLCDINDEX_Editable(INode self)
        {
            return DPLCode_Octal_CP_RXDPLCDINDEX_Utility(self);
        }

        [HostNode(ConstraintType.PassiveValueSetter, "CP_RXDPLCDINDEX")]
        public static void DPLCode_Octal_CP_RXDPLCDINDEX_ValueSetter(INode self)
        {
            IListField field = self as IListField;
            if (!DPLCode_Octal_CP_RXDPLCDINDEX_Utility(self))
            {
                field.Reset();
            }
        }

        /// <summary>
        /// The transmit side adds the parent record's RX-only check. Either an RX-only record or a
        /// CSQ or TPL transmit squelch makes the field read-only.
        /// </summary>
        [HostNode(ConstraintType.Editable, "CP_TXDPLCDINDEX")]
        public static bool DPLCode_Octal_CP_TXDPLCDINDEX_Editable(INode self)
        {
            var isRXOnly = FieldValueRelatedUtil.IsRxOnly(self.Parent);
            if (isRXOnly || !DPLCode_Octal_CP_TXDPLCDINDEX_Utility(self))
                return false;

            return true;
        }

        /// <summary>
        /// The setter resets only on the squelch test, not on RX-only. On an RX-only record with
        /// DPL transmit squelch, the field is read-only yet keeps its value.
        /// </summary>
        [HostNode(ConstraintType.PassiveValueSetter, "CP_TXDPLCDINDEX")]
        public static void DPLCode_Octal_CP_TXDPLCDINDEX_ValueSetter(INode self)
        {
            IListField field = self as IListField;
            if (!DPLCode_Octal_CP_TXDPLCDINDEX_Utility(self))
            {
                field.Reset();
            }
        }

        /// <summary>
        /// Returns false when the receive squelch type CP_XSQCHTY is CSQ or TPL, and true
        /// otherwise.
        /// </summary>
        private static bool DPLCode_Octal_CP_RXDPLCDINDEX_Utility(INode field)
        {
            IListField XSQCHTY = field.GetSibling("CP_XSQCHTY") as IListField;
            if (XSQCHTY.Value == CP_XSQCHTY_Lov.CSQ.Key || XSQCHTY.Value == CP_XSQCHTY_Lov.TPL.Key)
                return false;

            return true;
        }

        private static bool DPLCode_Octal_CP_TXDPLCDINDEX_Utility(INode field)
        {
            IListField TXSQCHTY = field.GetSibling("CP_TXSQCHTY") as IListField;
            if (TXSQCHTY.Value == CP_TXSQCHTY_Lov.CSQ.Key || TXSQCHTY.Value == CP_TXSQCHTY_Lov.TPL.Key)
                return false;

            return true;
        }


        /// <summary>
        /// Both signaling-system reference fields are hidden only for ANLGCONV.
        /// ReferSetTypeList_SignalingSystem has its own separate ANLGCONV branch.
        /// </summary>
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_TXSIGSYSIT")]
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_RXSIGSYSIT")]
        public static bool SignalingSystem_Visible(INode self, string channelType)
        {
            var notApplicableChannelTypes = new[]
            {
                CP_PERSTYPE_Lov.ANLGCONV,
            };

            return !notApplicableChannelTypes.Any(x => x.Key == channelType);
        }


        /// <summary>
        /// Builds the selectable reference-set types for the two signaling-system fields from a new
        /// list filled from AvaiRefSetTypeLstOriginal, so the removals below leave that source
        /// collection unchanged. ANLGCONV drops SignalingSystems, and every other channel type
        /// drops MDCSystems and QuikCallIISystems. List.Remove deletes only the first match and
        /// does nothing when the entry is absent.
        /// </summary>
        [HostNode(ConstraintType.RefeSetTypeList, "CP_TXSIGSYSIT")]
        [HostNode(ConstraintType.RefeSetTypeList, "CP_RXSIGSYSIT")]
        public static IList<string> ReferSetTypeList_SignalingSystem(INode self)
        {
            var analog = false;
            var refList = new List<string>();

            var curPerstype = self.GetSibling("CP_PERSTYPE").AsListField();
            if (curPerstype.Value == CP_PERSTYPE_Lov.ANLGCONV.Key)
            {
                analog = true;
            }
            refList.AddRange(self.AsRefField().AvaiRefSetTypeLstOriginal);

            if (analog)
            {
                refList.Remove(RadioFeatureRefSetType.SignalingSystems);
            }
            else
            {
                refList.Remove(RadioFeatureRefSetType.MDCSystems);
                refList.Remove(RadioFeatureRefSetType.QuikCallIISystems);
            }

            return refList;
        }

        /// <summary>
        /// CP_TXSIGSYSIT and CP_UKPPERS are read-only when FieldValueRelatedUtil.IsRxOnly reports
        /// the parent record as RX-only.
        /// </summary>
        [HostNode(ConstraintType.Editable, "CP_TXSIGSYSIT")]
        [HostNode(ConstraintType.Editable, "CP_UKPPERS")]
        public static bool SignalingSystem_Editable(INode self)
        {
            var isRXOnly = FieldValueRelatedUtil.IsRxOnly(self.Parent);

            if (isRXOnly)
                return false;

            return true;
        }

        /// <summary>
        /// Calls Reset on the reference whenever the parent is RX-only, matching the editable rule
        /// above.
        /// </summary>
        [HostNode(ConstraintType.PassiveValueSetter, "CP_TXSIGSYSIT")]
        [HostNode(ConstraintType.PassiveValueSetter, "CP_UKPPERS")]
        public static void SignalingSystem_ValueSetter(INode self)
        {
            var isRXOnly = FieldValueRelatedUtil.IsRxOnly(self.Parent);
            if (isRXOnly)
                (self as IRefField).Reset();
        }

        /// <summary>
        /// Before a value is stored on an RX-only record, only keys in the field's PrependKeys are
        /// accepted. Any other value posts the volatile warning ERR_10387 and is refused. On a
        /// record that is not RX-only, every value passes.
        /// </summary>
        [HostNode(ConstraintType.PreCheck4SetValue, "CP_TXSIGSYSIT")]
        [HostNode(ConstraintType.PreCheck4SetValue, "CP_UKPPERS")]
        public static bool SignalingSystem_precheck(INode self, string value)
        {
            var isRXOnly = FieldValueRelatedUtil.IsRxOnly(self.Parent);
            var refField = self as IRefField;
            if (isRXOnly && !refField.PrependKeys.Contains(value))
            {
                self.PostVolatileMessage(MessageLevel.Warning, CPSErrorCodes.ERR_10387_Unable_TO_Edit_TXSignaling_System_RXOnly);
                return false;
            }

            return true;
        }



        /// <summary>
        /// CP_EMSYSIT and CP_UKPPERS are hidden for the same four channel types that hide
        /// CP_VOICEPRIVACYEN.
        /// </summary>
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_EMSYSIT")]
        [HostNode(ConstraintType.WeakTypeTieredOut, "CP_UKPPERS")]
        public static bool EmergencySystem_Visible(INode self, string channelType)
        {
            var notApplicableChannelTypes = new[]
            {
                CP_PERSTYPE_Lov.DGTLCONV6PT25,
                CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.DMR3TRUNKING
            };

            return !notApplicableChannelTypes.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// Applies the same RX-only lock as SignalingSystem_Editable, here to CP_EMSYSIT.
        /// </summary>
        [HostNode(ConstraintType.Editable, "CP_EMSYSIT")]
        public static bool EmergencySystem_Editable(INode self)
        {
            var isRXOnly = FieldValueRelatedUtil.IsRxOnly(self.Parent);

            if (isRXOnly)
                return false;

            return true;
        }

        /// <summary>
        /// Calls Reset on CP_EMSYSIT for RX-only records, in step with EmergencySystem_Editable.
        /// </summary>
        [HostNode(ConstraintType.PassiveValueSetter, "CP_EMSYSIT")]
        public static void EmergencySystem_ValueSetter(INode self)
        {
            var isRXOnly = FieldValueRelatedUtil.IsRxOnly(self.Parent);
            if (isRXOnly)
                (self as IRefField).Reset();
        }
        #endregion
    }


}
