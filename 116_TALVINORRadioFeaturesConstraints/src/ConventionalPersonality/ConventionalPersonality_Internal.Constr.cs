/*
 * Supplies the per-field rules for a conventional personality. Each public static method is tagged
 * with HostNode, which names a rule kind and one or more field keys, and some are further limited
 * by ProductCPVersion to product families or versions. Every rule reads its own field through self
 * and its neighbours through GetSibling, mostly CP_PERSTYPE or the channel type from
 * FieldValueRelatedUtil, the RX-only state, and switches such as CP_DIGITALBACKHAULENABLED or
 * CP_625EDMEN. Each validator calls SendInvalidError with a specific CPSErrorCodes value before
 * returning false. The Visible rules take the channel type as a string and return false when it
 * matches a listed CP_PERSTYPE_Lov key.
 */
using BL.Core.Interface;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Constraints;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality
{
    /// <summary> Constrictions related with Conventional Personality </summary>
    public static partial class ConventionalPersonality_Internal
    {

        /// <summary>
        /// Checks a candidate CP_TXINHXPLEN item and returns at the first rule it breaks, so at
        /// most one error is sent per call. The RX-only test runs before any type test, so on an
        /// RX-only channel any item other than DefaultOriginal is refused with that error.
        /// DefaultOriginal itself still goes through the type rules. After that, CP_PERSTYPE picks
        /// the branch, and a type not named in any branch accepts every item.
        /// </summary>
        [HostNode("Valid_ItemValue", "CP_TXINHXPLEN")]
        public static bool AdmitCriteria_ValidItem(INode self, string value)
        {
            if (FieldValueRelatedUtil.IsRxOnly(self.Parent) && value != (self as IListField).DefaultOriginal)
            {
                self.SendInvalidError(CPSErrorCodes.ConstraintAdmitCriteria2000309TxInhibitCriteriaFieldOnlyAllowExistValueCptRxOnly);
                return false;
            }

            var perstype = self.GetSibling("CP_PERSTYPE") as IListField;
            // For Select 5, "Match channel code" should not be included in the list
            if (perstype.Value == CP_PERSTYPE_Lov.SELECT5.Key)
            {
                if (value == CP_TXINHXPLEN_Lov.MTCHCLRCD.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ConstraintConventionalPersonalitySelect5TxInhibitCriteriaFieldCouldNotIncludeMatchChanCode000302);
                    return false;
                }
            }
            else if (perstype.Value == CP_PERSTYPE_Lov.ANLGCONV.Key)
            {
                // ANLGCONV refuses MTCHCLRCD with its own error code, distinct from the SELECT5
                // one. Only then does it test ONCORRCTPL against CP_XSQCHTY. Example: ONCORRCTPL
                // with CP_XSQCHTY at CSQ fails, while ONCORRCTPL with any other CP_XSQCHTY value
                // passes.
                if (value == CP_TXINHXPLEN_Lov.MTCHCLRCD.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ConstraintConventionalPersonalityAnalogueTxInhibitCriteriaFieldCouldNotIncludeMatchChannelCode000308);
                    return false;
                }
                else if ((self.GetSibling("CP_XSQCHTY") as IListField).Value == CP_XSQCHTY_Lov.CSQ.Key && value == CP_TXINHXPLEN_Lov.ONCORRCTPL.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ConstraintConventionalPersonalityAnalogueTxInhibitCriteriaCouldOnlyUseOncorrectTplDplCpqCsqSqType000303);
                    return false;
                }
            }
            else if (perstype.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key
                || perstype.Value == CP_PERSTYPE_Lov.CAPPLUSSYSCONV.Key
                || perstype.Value == CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.Key)
            {
                // All three types in this branch refuse ONCORRCTPL. Only the two CAPPLUS types
                // also refuse ALWAYS, so DGTLCONV6PT25 accepts ALWAYS.
                if (value == CP_TXINHXPLEN_Lov.ONCORRCTPL.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ConstraintConventionalPersonality6000304TxInhibitCriteriaFieldCouldNotIncludeOnlyUseOnCorrectTpl);
                    return false;
                }
                else if ((perstype.Value == CP_PERSTYPE_Lov.CAPPLUSSYSCONV.Key
                    || perstype.Value == CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.Key)
                    && value == CP_TXINHXPLEN_Lov.ALWAYS.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ConstraintConventionalPersonalityNxdn000305TxInhibitCriteriaFieldCouldNotIncludeAlwaysItem);
                    return false;
                }
            }
            else if (perstype.Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                // DMR3TRUNKING refuses both ALWAYS and ONCORRCTPL. The ONCORRCTPL refusal reuses
                // the error code of the digital branch above.
                if (value == CP_TXINHXPLEN_Lov.ALWAYS.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ConstraintConventionalPersonalityTier3000306TxInhibitCriteriaFieldCouldNotIncludeAlwaysItem);
                    return false;
                }
                if (value == CP_TXINHXPLEN_Lov.ONCORRCTPL.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ConstraintConventionalPersonality6000304TxInhibitCriteriaFieldCouldNotIncludeOnlyUseOnCorrectTpl);
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Product-limited check on CP_TXINHXPLEN items under the same HostNode key as
        /// AdmitCriteria_ValidItem. Outside SELECT5, the five listed items are refused. With
        /// CP_DIGITALBACKHAULENABLED on, ALWAYS is refused for every type, SELECT5 included. Both
        /// failures send the same error code, and the first match returns. Example: SELECT5 with
        /// backhaul on accepts PASTTPLDPLLOCKOUT but refuses ALWAYS.
        /// </summary>
        [HostNode("Valid_ItemValue", "CP_TXINHXPLEN")]
        [ProductCPVersion(Product = ProductFamily.PROD_DM_TRBO | ProductFamily.PROD_NAPA_TRBO)]
        public static bool AdmitCriteria_Par_ValidItem(INode self, string value)
        {
            if (self.GetSibling<IListField>("CP_PERSTYPE").Value != CP_PERSTYPE_Lov.SELECT5.Key)
            {
                if (value == CP_TXINHXPLEN_Lov.PASTTPLDPLLOCKOUT.Key
                    || value == CP_TXINHXPLEN_Lov.CARRIERGONETIMEREXPIRED.Key
                    || value == CP_TXINHXPLEN_Lov.TPLDPLNOTDETECTED.Key
                    || value == CP_TXINHXPLEN_Lov.NOTPLDPLORPASTTPLDPL.Key
                    || value == CP_TXINHXPLEN_Lov.CHNLFREEORNOTPLDPLBUTPASTTPLDPL.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ConstraintConventionalPersonality300PCRTxInhibitCriteriaFieldItemShouldBeRemoved);
                    return false;
                }
            }

            if ((self.GetSibling("CP_DIGITALBACKHAULENABLED") as IBoolField).Value
                && value == CP_TXINHXPLEN_Lov.ALWAYS.Key)
            {
                self.SendInvalidError(CPSErrorCodes.ConstraintConventionalPersonality300PCRTxInhibitCriteriaFieldItemShouldBeRemoved);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false when channelType is ANLGCONV, SELECT5 or DGTLCONV6PT25. Any other string
        /// returns true, including type keys this file never names.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_BUSYLEDEN")]
        public static bool CP_BUSYLEDEN_Visible(INode self, string channelType)
        {
            return !new[] {
                CP_PERSTYPE_Lov.ANLGCONV,
                CP_PERSTYPE_Lov.SELECT5,
                CP_PERSTYPE_Lov.DGTLCONV6PT25
            }.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// Only ANLGCONV yields false here.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_RXSIGSQL")]
        public static bool SignalingSquelch_Visible(INode self, string channelType)
        {
            return !new[] {
                CP_PERSTYPE_Lov.ANLGCONV
            }.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// For PCR_MATCHBOOK, CP_RXSIGSQL is editable only when the reference set name from
        /// GetRXSignalingSystem equals "QuikCallIISystems" exactly. The comparison is ordinal, so
        /// any other name, or the same name in a different case, locks the field.
        /// </summary>
        [HostNode("Editable", "CP_RXSIGSQL")]
        [ProductCPVersion(Product = ProductFamily.PCR_MATCHBOOK)]
        public static bool SignalingSquelch_Mat_Editable(INode self)
        {
            if (GetRXSignalingSystem(self) != "QuikCallIISystems")
                return false;
            return true;
        }

        /// <summary>
        /// Resolves the set name through FieldValueRelatedUtil.GetRefSetNameOfRefField on the
        /// CP_RXSIGSYSIT sibling. SignalingSquelch_Mat_Editable is its caller here.
        /// </summary>
        private static string GetRXSignalingSystem(INode self)
        {
            return FieldValueRelatedUtil.GetRefSetNameOfRefField(self.GetSibling("CP_RXSIGSYSIT") as IRefField);
        }

        /// <summary>
        /// Locks CP_RXSIGSQL whenever CP_RXSIGSYSIT reports IsValuePrepend, whatever the channel
        /// type.
        /// </summary>
        [HostNode("Editable", "CP_RXSIGSQL")]
        public static bool SignalingSquelch_Editable(INode self)
        {
            var r = self.GetSibling("CP_RXSIGSYSIT") as IRefField;
            if (r.IsValuePrepend)
                return false;
            return true;

        }

        /// <summary> PCR validate </summary>
        [HostNode("Valid_ItemValue", "CP_RXSIGSQL")]
        public static bool SignalingSquelch_valid(INode self, string item)
        {
            // Only ANLGCONV is checked; on every other type each item passes. On ANLGCONV, a
            // prepended CP_RXSIGSYSIT value pins the field to DefaultOriginal, the same state in
            // which SignalingSquelch_Editable locks it.
            var channel_type = FieldValueRelatedUtil.GetChannelType(self.Parent);
            if (channel_type == CP_PERSTYPE_Lov.ANLGCONV.Key)
            {
                var r = self.GetSibling("CP_RXSIGSYSIT") as IRefField;
                if (r.IsValuePrepend && item != (self as IListField).DefaultOriginal)
                {
                    self.SendInvalidError(CPSErrorCodes.ConstraintConventionalPersonality202002303SignalingSquelchFieldSignalingSquelchFieldRadioPreloadConventionalChannel);
                    return false;
                }

            }
            return true;
        }
        /// <summary> PCR specific validate </summary>
        [HostNode("Valid_ItemValue", "CP_RXSIGSQL")]
        [ProductCPVersion(Product = ProductFamily.PCR_MATCHBOOK)]
        public static bool SignalingSquelch_mat_valid(INode self, string item)
        {
            // Same shape as SignalingSquelch_valid, but keyed on CurReferSetType being
            // "MDCSystems" instead of IsValuePrepend. On ANLGCONV with that set type, only
            // DefaultOriginal is accepted.
            var channel_type = FieldValueRelatedUtil.GetChannelType(self.Parent);
            if (channel_type == CP_PERSTYPE_Lov.ANLGCONV.Key)
            {
                var f = self as IListField;
                var r = self.GetSibling("CP_RXSIGSYSIT") as IRefField;
                if (r.CurReferSetType == "MDCSystems" && item != f.DefaultOriginal)
                {
                    self.SendInvalidError(CPSErrorCodes.ConstraintConventionalPersonality202002301SignalingSquelchFieldMDICSystemsSignalingSystemChannelFlexible);
                    return false;
                }
            }
            return true;
        }




        /// <summary>
        /// Returns false for five types: ANLGCONV, SELECT5, DGTLCONV6PT25 and both CAPPLUS types.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_TOTREKEYDELAY")]
        public static bool TOTRekeyDelay_sec_Visible(INode self, string channelType)
        {
            return !new[] {
                CP_PERSTYPE_Lov.ANLGCONV,
                CP_PERSTYPE_Lov.SELECT5,
                CP_PERSTYPE_Lov.DGTLCONV6PT25,
                CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV
            }.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// Editable only when both conditions hold: the channel is not RX-only, and CP_TOT is not
        /// the Infinite value of CP_TOT_CustomRangeLov. Example: CP_TOT at Infinite locks this
        /// field even on a channel that is not RX-only.
        /// </summary>
        [HostNode("Editable", "CP_TOTREKEYDELAY")]
        public static bool TOTRekeyDelay_sec_Editable(INode self)
        {
            if (!FieldValueRelatedUtil.IsRxOnly(self.Parent)
                && (self.GetSibling("CP_TOT") as IIntegerField).Value != CP_TOT_CustomRangeLov.Infinite.Value)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// One rule serves CP_GPSRVRTPERSIT and its _Zone variant. Both lock when CP_ARSPLUS is
        /// DISABLED and stay editable for any other CP_ARSPLUS value.
        /// </summary>
        [HostNode("Editable", "CP_GPSRVRTPERSIT")]
        [HostNode("Editable", "CP_GPSRVRTPERSIT_Zone")]
        public static bool GPSRevert_Editable(INode self)
        {
            if ((self.GetSibling("CP_ARSPLUS") as IListField).Value
                == CP_ARSPLUS_Lov.DISABLED.Key)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Refuses an item only when all three conditions hold: channel type DGTLCONV6PT25,
        /// CP_RXONLYEN on, and the item is SELECTED. The RX-only state comes from the CP_RXONLYEN
        /// sibling directly, not from FieldValueRelatedUtil.IsRxOnly. Other types with CP_RXONLYEN
        /// on still accept SELECTED.
        /// </summary>
        [HostNode("Valid_PrependValue", "CP_GPSRVRTPERSIT")]
        public static bool GPSRevert_RxOnly_valid(INode self, string itemValue)
        {
            if (FieldValueRelatedUtil.GetChannelType(self.Parent) == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key
                && (self.GetSibling("CP_RXONLYEN") as IBoolField).Value
                && itemValue == CP_GPSRVRTPERSIT_Lov.SELECTED.Key)
            {
                self.SendInvalidError(CPSErrorCodes.ConstraintGpsRevertPersonality202000407OptionNotAvailableNoTransmitCapability);
                return false;
            }
            return true;
        }

        #region InCallCriteria
        /// <summary>
        /// Shared by CP_MYCALLADCRTR and CP_VOICECALLINT, returning false for the four listed
        /// types. PrivateCallConfirmed_Visible below uses the same list without DMR3TRUNKING.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_MYCALLADCRTR")]
        [HostNode("WeakTypeTieredOut", "CP_VOICECALLINT")]
        public static bool InCallCriteria_Visible(INode self, string channelType)
        {
            return !new[] {
                CP_PERSTYPE_Lov.DGTLCONV6PT25,
                CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.DMR3TRUNKING
            }.Any(x => x.Key == channelType);
        }

        [HostNode("WeakTypeTieredOut", "CP_PRVTCLSTPOP")]
        public static bool PrivateCallConfirmed_Visible(INode self, string channelType)
        {
            return !new[] {
                CP_PERSTYPE_Lov.DGTLCONV6PT25,
                CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV
            }.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// One rule locks all three in-call fields on RX-only channels.
        /// </summary>
        [HostNode("Editable", "CP_MYCALLADCRTR")]
        [HostNode("Editable", "CP_VOICECALLINT")]
        [HostNode("Editable", "CP_PRVTCLSTPOP")]
        public static bool AllowInterruption_Editable(INode self)
        {
            return !FieldValueRelatedUtil.IsRxOnly(self.Parent);
        }

        /// <summary>
        /// Version-limited Editable rule for CP_MYCALLADCRTR that adds a backhaul test to the
        /// RX-only test. It uses the same backhaul condition and the same product versions as
        /// InCallCriteria_ValueSetter, which writes FOLLOW_ADMIT_CRITERIA.
        /// </summary>
        [HostNode("Editable", "CP_MYCALLADCRTR")]
        [ProductCPVersion(Version = "14.00", Product = ProductFamily.PROD_DM_TRBO)]
        [ProductCPVersion(Version = "11.00", Product = ProductFamily.PROD_NAPA_TRBO)]
        public static bool InCallCriteria_Editable(INode self)
        {
            var backHaul = self.GetSibling<IBoolField>("CP_DIGITALBACKHAULENABLED");
            return !FieldValueRelatedUtil.IsRxOnly(self.Parent) && !backHaul.Value;
        }

        /// <summary>
        /// With CP_DIGITALBACKHAULENABLED on, overwrites the list value with FOLLOW_ADMIT_CRITERIA.
        /// With it off, the current value is left untouched.
        /// </summary>
        [HostNode("PassiveValueSetter", "CP_MYCALLADCRTR", Enforced = false)]
        [ProductCPVersion(Version = "14.00", Product = ProductFamily.PROD_DM_TRBO)]
        [ProductCPVersion(Version = "11.00", Product = ProductFamily.PROD_NAPA_TRBO)]
        public static void InCallCriteria_ValueSetter(INode self)
        {
            if (self.GetSibling<IBoolField>("CP_DIGITALBACKHAULENABLED").Value)
            {
                (self as IListField).Value = CP_MYCALLADCRTR_Lov.FOLLOW_ADMIT_CRITERIA.Key;
            }
        }

        /// <summary>
        /// Does not return early: every applicable test runs, and re collects the outcome. The
        /// CAPPLUS types and DMR3TRUNKING refuse ALWAYS. DMR3TRUNKING also refuses
        /// FOLLOW_ADMIT_CRITERIA, while every other type refuses POLITE. Example: POLITE passes on
        /// DMR3TRUNKING but fails on CAPPLUSSYSCONV with the POLITE error.
        /// </summary>
        [HostNode("Valid_ItemValue", "CP_MYCALLADCRTR")]
        public static bool InCallCriteria_ValidItem(INode self, string value)
        {
            var channelType = FieldValueRelatedUtil.GetChannelType(self.Parent);
            var re = true;

            if (channelType == CP_PERSTYPE_Lov.CAPPLUSSYSCONV.Key
                || channelType == CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.Key
                || channelType == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                if (value == CP_MYCALLADCRTR_Lov.ALWAYS.Key)
                {
                        self.SendInvalidError(CPSErrorCodes.ConstraintConventionalPersonality202000501InCallCriteriaFieldCouldNotIncludeAlwaysItem);
                        re = false;
                }
            }

            if (channelType == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                if (value == CP_MYCALLADCRTR_Lov.FOLLOW_ADMIT_CRITERIA.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ConstraintConventionalPersonality202000502InCallCriteriaFieldCouldNotIncludeFollowAdmitCriteriaItem);
                    re = false;
                }
            }
            else
            {
                if (value == CP_MYCALLADCRTR_Lov.POLITE.Key)
                {
                        self.SendInvalidError(CPSErrorCodes.ConstraintConventionalPersonality202000503InCallCriteriaFieldCouldNotIncludePoliteItem);
                        re = false;
                }
            }

            return re;
        }

        /// <summary>
        /// Picks a default that InCallCriteria_ValidItem accepts for the type. DMR3TRUNKING gets
        /// POLITE, since it refuses ALWAYS and FOLLOW_ADMIT_CRITERIA. The two CAPPLUS types get
        /// FOLLOW_ADMIT_CRITERIA, since they refuse ALWAYS and POLITE. Every other type falls back
        /// to the field's DefaultOriginal.
        /// </summary>
        [HostNode("Default", "CP_MYCALLADCRTR")]
        public static string InCallCriteria_Defaut(INode self)
        {
            var channelType = FieldValueRelatedUtil.GetChannelType(self.Parent);
            var defaultvalue = (self as IListField).DefaultOriginal;
            if (channelType == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                defaultvalue = CP_MYCALLADCRTR_Lov.POLITE.Key;
            }
            else if (channelType == CP_PERSTYPE_Lov.CAPPLUSSYSCONV.Key
                || channelType == CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.Key)
            {
                defaultvalue = CP_MYCALLADCRTR_Lov.FOLLOW_ADMIT_CRITERIA.Key;
            }
            return defaultvalue;
        }
        #endregion

        #region IpSiteconnect
        /// <summary>
        /// One visibility rule covers CP_MLTSTPSNLTIND and both GPS revert fields, returning false
        /// only for DGTLCONV6PT25.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_MLTSTPSNLTIND")]
        [HostNode("WeakTypeTieredOut", "CP_GPSRVRTPERSIT")]
        [HostNode("WeakTypeTieredOut", "CP_GPSRVRTPERSIT_Zone")]
        public static bool IPSiteConnect_Visible(INode self, string channelType)
        {
            return !new[] {
                CP_PERSTYPE_Lov.DGTLCONV6PT25
            }.Any(x => x.Key == channelType);
        }


        /// <summary>
        /// Locks CP_MLTSTPSNLTIND whenever CP_625EDMEN is on. IPSiteConnect_valid checks the same
        /// condition, so a non-default value present while CP_625EDMEN is on is reported rather
        /// than accepted.
        /// </summary>
        [HostNode("Editable", "CP_MLTSTPSNLTIND")]
        [ProductCPVersion(Product = ProductFamily.PROD_DM_TRBO | ProductFamily.PROD_NAPA_TRBO)]
        public static bool IPSiteConnect_Editable(INode self)
        {
            return !self.GetSibling<IBoolField>("CP_625EDMEN").Value;
        }


        /// <summary>
        /// Fails only when CP_625EDMEN is on and the boolean differs from DefaultOriginal. With
        /// CP_625EDMEN off, any value passes.
        /// </summary>
        [HostNode("Valid", "CP_MLTSTPSNLTIND")]
        [ProductCPVersion(Product = ProductFamily.PROD_DM_TRBO | ProductFamily.PROD_NAPA_TRBO)]
        public static bool IPSiteConnect_valid(INode self)
        {
            var f = self as IBoolField;
            var result = true;
            if (self.GetSibling<IBoolField>("CP_625EDMEN").Value
                && f.Value != f.DefaultOriginal)
            {
                self.SendInvalidError(CPSErrorCodes.ConstraintConventionalPersonality202003001InCallMultiSiteCriteriaFieldShouldBeDisabled);
                result = false;
            }
            return result;
        }
        #endregion

        #region MessageDelay
        /// <summary>
        /// Returns false for DGTLCONV6PT25 and LINKEDCAPPLUSSYSCONV only.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_INTRPTMSGDLY")]
        public static bool MessagingDelay_ms_Visible(INode self, string channelType)
        {
            return !new[] {
                CP_PERSTYPE_Lov.DGTLCONV6PT25,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV
            }.Any(x => x.Key == channelType);
        }

        /// <summary>
        /// Acts as an allow-list for BATES_PLUS. STR_90 and STR_60 pass for every type, STR_150
        /// passes only when the CP_PERSTYPE sibling is present and is DMR3TRUNKING, and any other
        /// item fails. Every failure sends the same single error code. Example: STR_150 on ANLGCONV
        /// sets result false and sends one error, while the same item on DMR3TRUNKING returns true.
        /// </summary>
        [HostNode("Valid_ItemValue", "CP_INTRPTMSGDLY_RPTR")]
        [ProductCPVersion(Product = ProductFamily.BATES_PLUS)]
        public static bool MessagingDelay_ms_rep_Valid(INode self, string value)
        {
            var result = true;
            var chanType = self.GetSibling<IListField>("CP_PERSTYPE");
            if (value == CP_INTRPTMSGDLY_RPTR_Lov.STR_150.Key)
            {
                // If the sibling lookup yields null, STR_150 fails here instead of the code
                // dereferencing it.
                result = chanType != null && chanType.Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key;
            }
            else if (value == CP_INTRPTMSGDLY_RPTR_Lov.STR_90.Key ||
                value == CP_INTRPTMSGDLY_RPTR_Lov.STR_60.Key)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            if (!result)
            {
                self.SendInvalidError(CPSErrorCodes.ConstraintConventionalBatesPlusAnalogueConventionalAdvanceMessagingChannelPreloadsConventionalChannel202042001);
            }

            return result;
        }

        /// <summary>
        /// Every type except DGTLCONV6PT25 stays editable. On DGTLCONV6PT25 the field opens only
        /// when CP_MLTSTPSNLTIND is on and CP_DIGITALBACKHAULENABLED is off. Example:
        /// CP_MLTSTPSNLTIND on with backhaul also on returns false.
        /// </summary>
        [HostNode("Editable", "CP_INTRPTMSGDLY")]
        public static bool MessagingDelay_ms_Editable(INode self)
        {
            var result = true;
            if (FieldValueRelatedUtil.GetChannelType(self.Parent) == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                var depCh = self.GetSibling("CP_MLTSTPSNLTIND") as IBoolField;
                var singleTransEnb = self.GetSibling("CP_DIGITALBACKHAULENABLED") as IBoolField;

                if (depCh.Value && !singleTransEnb.Value)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// For PROD_DM_TRBO and PROD_NAPA_TRBO, on DGTLCONV6PT25 this rule ties editability only to
        /// CP_625EDMEN being off. It does not use the CP_MLTSTPSNLTIND and backhaul switches tested
        /// in MessagingDelay_ms_Editable.
        /// </summary>
        [HostNode("Editable", "CP_INTRPTMSGDLY")]
        [ProductCPVersion(Product = ProductFamily.PROD_DM_TRBO | ProductFamily.PROD_NAPA_TRBO)]
        public static bool MessagingDelay_ms_par_Editable(INode self)
        {
            var result = true;
            if (FieldValueRelatedUtil.GetChannelType(self.Parent) == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                result = !self.GetSibling<IBoolField>("CP_625EDMEN").Value;
            }
            return result;
        }


        /// <summary>
        /// The repeater field returns false for a different list than MessagingDelay_ms_Visible:
        /// DGTLCONV6PT25, LINKEDCAPPLUSDATACONV, LINKEDCAPPLUSVOICECONV and DMR3TRUNKING.
        /// </summary>
        [HostNode("WeakTypeTieredOut", "CP_INTRPTMSGDLY_RPTR")]
        public static bool MessagingDelay_Visible(INode self, string channelType)
        {
            return !new[] {
                CP_PERSTYPE_Lov.DGTLCONV6PT25,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV,
                CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV,
                CP_PERSTYPE_Lov.DMR3TRUNKING
            }.Any(x => x.Key == channelType);
        }


        /// <summary>
        /// On DGTLCONV6PT25 the field is editable only when CP_SYSTEMCONTROLLERMODE is off and
        /// CP_MLTSTSLTEN is not NONE. Either of those alone locks it. Other types stay editable.
        /// </summary>
        [HostNode("Editable", "CP_INTRPTMSGDLY_RPTR")]
        public static bool MessagingDelay_Editable(INode self)
        {
            if (FieldValueRelatedUtil.GetChannelType(self.Parent) == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                var useAsRepCh = (self.GetSibling("CP_SYSTEMCONTROLLERMODE") as IBoolField);
                var multiSiteSetting = (self.GetSibling("CP_MLTSTSLTEN") as IListField);
                return !(useAsRepCh.Value || multiSiteSetting.Value == CP_MLTSTSLTEN_Lov.NONE.Key);
            }
            return true;
        }
        #endregion
    }
}
