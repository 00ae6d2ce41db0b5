/*
 * Editability and min/max checks for three address manual-dial ranges and three status manual-dial
 * ranges, each stored as a pair of string fields in the same record. For each range, one boolean
 * enable sibling decides whether both the min and the max field can be edited. Each end has its
 * own validator, which reads the other end as a sibling and calls IsMaxMinMatched. A range
 * therefore fails whichever end is changed, and each end reports its own error code.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;

namespace TALVINOR.RadioFeatures.Constraints.Encoder
{
    [ConstraintSettingClassAttribute("Encoder", ConstraintLevel.LocalLevel)]
    public static class EncoderInternal
    {
        /// <summary>
        /// One method is bound to both the MIN and MAX fields, so GetSiblingNotNull finds the
        /// enable flag from either one.
        /// </summary>
        [HostNode("Editable", "RC_ADDRESSMANUALDIALRANGE1MIN")]
        [HostNode("Editable", "RC_ADDRESSMANUALDIALRANGE1MAX")]
        public static bool AddressRange1_RC_ADDRESSMANUALDIALRANGE1MIN_Editable(INode self)
        {
            return self.GetSiblingNotNull<IBoolField>("RC_ADDRESSMANUALDIALRANGE1EN").Value;
        }

        /// <summary>
        /// When the max is edited below the current min, the error is reported on the max field.
        /// </summary>
        [HostNode("Valid", "RC_ADDRESSMANUALDIALRANGE1MAX")]
        public static bool AddressRange1_RC_ADDRESSMANUALDIALRANGE1MAX_Valid(INode self)
        {
            string sMin = self.GetSiblingNotNull<IStrField>("RC_ADDRESSMANUALDIALRANGE1MIN").Value;
            string sMax = self.Cast<IStrField>().Value;

            if (false == IsMaxMinMatched(sMin, sMax))
            {
                self.SendInvalidError(CPSErrorCodes.RC_ADDRESSMANUALDIALRANGE1MAX_INVALIDMAX1);
                return false;
            }
            return true;
        }

        /// <summary>
        /// TryParse leaves 0 when parsing fails, so text that does not parse is compared as 0. Min
        /// "" with max "10" passes, and min "20" with max "abc" fails because 20 &gt; 0. Equal
        /// values such as "5" and "5" pass. Parsing uses invariant culture, and
        /// NumberStyles.Integer accepts a leading sign and surrounding white space.
        /// </summary>
        private static bool IsMaxMinMatched(string sMin, string sMax)
        {
            int nMin;
            int.TryParse(sMin, System.Globalization.NumberStyles.Integer, System.Globalization.NumberFormatInfo.InvariantInfo, out nMin);
            int nMax;
            int.TryParse(sMax, System.Globalization.NumberStyles.Integer, System.Globalization.NumberFormatInfo.InvariantInfo, out nMax);

            if (nMin > nMax)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// This is the same comparison seen from the min side, so lowering the max and raising the
        /// min are both caught.
        /// </summary>
        [HostNode("Valid", "RC_ADDRESSMANUALDIALRANGE1MIN")]
        public static bool AddressRange1_RC_ADDRESSMANUALDIALRANGE1MIN_Valid(INode self)
        {
            string sMax = self.GetSiblingNotNull<IStrField>("RC_ADDRESSMANUALDIALRANGE1MAX").Value;
            string sMin = self.Cast<IStrField>().Value;
            if (false == IsMaxMinMatched(sMin, sMax))
            {
                self.SendInvalidError(CPSErrorCodes.RC_ADDRESSMANUALDIALRANGE1MIN_MAXIMUM);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The range 2 pair is writable only while RC_ADDRESSMANUALDIALRANGE2EN is true.
        /// </summary>
        [HostNode("Editable", "RC_ADDRESSMANUALDIALRANGE2MIN")]
        [HostNode("Editable", "RC_ADDRESSMANUALDIALRANGE2MAX")]
        public static bool AddressRange2_RC_ADDRESSMANUALDIALRANGE2MIN_Editable(INode self)
        {
            return self.GetSiblingNotNull<IBoolField>("RC_ADDRESSMANUALDIALRANGE2EN").Value;
        }

        /// <summary>
        /// Range 2 max is checked against its stored min and reports
        /// RC_ADDRESSMANUALDIALRANGE2MAX_MAX_MIN.
        /// </summary>
        [HostNode("Valid", "RC_ADDRESSMANUALDIALRANGE2MAX")]
        public static bool AddressRange2_RC_ADDRESSMANUALDIALRANGE2MAX_Valid(INode self)
        {
            string sMin = self.GetSiblingNotNull<IStrField>("RC_ADDRESSMANUALDIALRANGE2MIN").Value;
            string sMax = self.Cast<IStrField>().Value;

            if (false == IsMaxMinMatched(sMin, sMax))
            {
                self.SendInvalidError(CPSErrorCodes.RC_ADDRESSMANUALDIALRANGE2MAX_MAX_MIN);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Range 2 min is checked against its stored max and reports
        /// RC_ADDRESSMANUALDIALRANGE2MIN_MAX.
        /// </summary>
        [HostNode("Valid", "RC_ADDRESSMANUALDIALRANGE2MIN")]
        public static bool AddressRange2_RC_ADDRESSMANUALDIALRANGE2MIN_Valid(INode self)
        {
            string sMax = self.GetSiblingNotNull<IStrField>("RC_ADDRESSMANUALDIALRANGE2MAX").Value;
            string sMin = self.Cast<IStrField>().Value;
            if (false == IsMaxMinMatched(sMin, sMax))
            {
                self.SendInvalidError(CPSErrorCodes.RC_ADDRESSMANUALDIALRANGE2MIN_MAX);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The range 3 pair follows its own enable flag, independent of ranges 1 and 2.
        /// </summary>
        [HostNode("Editable", "RC_ADDRESSMANUALDIALRANGE3MIN")]
        [HostNode("Editable", "RC_ADDRESSMANUALDIALRANGE3MAX")]
        public static bool AddressRange3_RC_ADDRESSMANUALDIALRANGE3MIN_Editable(INode self)
        {
            return self.GetSiblingNotNull<IBoolField>("RC_ADDRESSMANUALDIALRANGE3EN").Value;
        }

        /// <summary>
        /// Range 3 max fails when the parsed min is greater, for example min "30" with max "25".
        /// </summary>
        [HostNode("Valid", "RC_ADDRESSMANUALDIALRANGE3MAX")]
        public static bool AddressRange3_RC_ADDRESSMANUALDIALRANGE3MAX_Valid(INode self)
        {
            string sMin = self.GetSiblingNotNull<IStrField>("RC_ADDRESSMANUALDIALRANGE3MIN").Value;
            string sMax = self.Cast<IStrField>().Value;

            if (false == IsMaxMinMatched(sMin, sMax))
            {
                self.SendInvalidError(CPSErrorCodes.RC_ADDRESSMANUALDIALRANGE3MAX_MAX_MIN);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Range 3 min fails on the same comparison but reports the min-side code.
        /// </summary>
        [HostNode("Valid", "RC_ADDRESSMANUALDIALRANGE3MIN")]
        public static bool AddressRange3_RC_ADDRESSMANUALDIALRANGE3MIN_Valid(INode self)
        {
            string sMax = self.GetSiblingNotNull<IStrField>("RC_ADDRESSMANUALDIALRANGE3MAX").Value;
            string sMin = self.Cast<IStrField>().Value;
            if (false == IsMaxMinMatched(sMin, sMax))
            {
                self.SendInvalidError(CPSErrorCodes.RC_ADDRESSMANUALDIALRANGE3MIN_MAX);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The status range 1 pair is gated by the flag stored under the key
        /// RC_STATUSMANDIALRANGE1EN, whose spelling differs from the min and max keys.
        /// </summary>
        [HostNode("Editable", "RC_STATUSMANUALDIALRANGE1MIN")]
        [HostNode("Editable", "RC_STATUSMANUALDIALRANGE1MAX")]
        public static bool StatusRange1_RC_STATUSMANUALDIALRANGE1MIN_Editable(INode self)
        {
            return self.GetSiblingNotNull<IBoolField>("RC_STATUSMANDIALRANGE1EN").Value;
        }

        /// <summary>
        /// Status range 1 max uses the same integer comparison as the address ranges.
        /// </summary>
        [HostNode("Valid", "RC_STATUSMANUALDIALRANGE1MAX")]
        public static bool StatusRange1_RC_STATUSMANUALDIALRANGE1MAX_Valid(INode self)
        {
            string sMin = self.GetSiblingNotNull<IStrField>("RC_STATUSMANUALDIALRANGE1MIN").Value;
            string sMax = self.Cast<IStrField>().Value;

            if (false == IsMaxMinMatched(sMin, sMax))
            {
                self.SendInvalidError(CPSErrorCodes.RC_STATUSMANUALDIALRANGE1MAX_MAX_MIN);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Status range 1 min reports RC_STATUSMANUALDIALRANGE1MIN_MAX when it exceeds the max.
        /// </summary>
        [HostNode("Valid", "RC_STATUSMANUALDIALRANGE1MIN")]
        public static bool StatusRange1_RC_STATUSMANUALDIALRANGE1MIN_Valid(INode self)
        {
            string sMax = self.GetSiblingNotNull<IStrField>("RC_STATUSMANUALDIALRANGE1MAX").Value;
            string sMin = self.Cast<IStrField>().Value;
            if (false == IsMaxMinMatched(sMin, sMax))
            {
                self.SendInvalidError(CPSErrorCodes.RC_STATUSMANUALDIALRANGE1MIN_MAX);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The status range 2 pair is gated by RC_STATUSMANDIALRANGE2EN.
        /// </summary>
        [HostNode("Editable", "RC_STATUSMANUALDIALRANGE2MIN")]
        [HostNode("Editable", "RC_STATUSMANUALDIALRANGE2MAX")]
        public static bool StatusRange2_RC_STATUSMANUALDIALRANGE2MIN_Editable(INode self)
        {
            return self.GetSiblingNotNull<IBoolField>("RC_STATUSMANDIALRANGE2EN").Value;
        }

        /// <summary>
        /// Status range 2 max is compared with its min sibling.
        /// </summary>
        [HostNode("Valid", "RC_STATUSMANUALDIALRANGE2MAX")]
        public static bool StatusRange2_RC_STATUSMANUALDIALRANGE2MAX_Valid(INode self)
        {
            string sMin = self.GetSiblingNotNull<IStrField>("RC_STATUSMANUALDIALRANGE2MIN").Value;
            string sMax = self.Cast<IStrField>().Value;

            if (false == IsMaxMinMatched(sMin, sMax))
            {
                self.SendInvalidError(CPSErrorCodes.RC_STATUSMANUALDIALRANGE2MAX_MAX_MIN);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Status range 2 min is compared with its max sibling.
        /// </summary>
        [HostNode("Valid", "RC_STATUSMANUALDIALRANGE2MIN")]
        public static bool StatusRange2_RC_STATUSMANUALDIALRANGE2MIN_Valid(INode self)
        {
            string sMax = self.GetSiblingNotNull<IStrField>("RC_STATUSMANUALDIALRANGE2MAX").Value;
            string sMin = self.Cast<IStrField>().Value;
            if (false == IsMaxMinMatched(sMin, sMax))
            {
                self.SendInvalidError(CPSErrorCodes.RC_STATUSMANUALDIALRANGE2MIN_MAX);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The status range 3 pair is gated by RC_STATUSMANDIALRANGE3EN.
        /// </summary>
        [HostNode("Editable", "RC_STATUSMANUALDIALRANGE3MIN")]
        [HostNode("Editable", "RC_STATUSMANUALDIALRANGE3MAX")]
        public static bool StatusRange3_RC_STATUSMANUALDIALRANGE3MIN_Editable(INode self)
        {
            return self.GetSiblingNotNull<IBoolField>("RC_STATUSMANDIALRANGE3EN").Value;
        }

        /// <summary>
        /// Status range 3 max fails when the parsed min exceeds it.
        /// </summary>
        [HostNode("Valid", "RC_STATUSMANUALDIALRANGE3MAX")]
        public static bool StatusRange3_RC_STATUSMANUALDIALRANGE3MAX_Valid(INode self)
        {
            string sMin = self.GetSiblingNotNull<IStrField>("RC_STATUSMANUALDIALRANGE3MIN").Value;
            string sMax = self.Cast<IStrField>().Value;

            if (false == IsMaxMinMatched(sMin, sMax))
            {
                self.SendInvalidError(CPSErrorCodes.RC_STATUSMANUALDIALRANGE3MAX_MAX_MIN);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Status range 3 min fails when it exceeds the parsed max.
        /// </summary>
        [HostNode("Valid", "RC_STATUSMANUALDIALRANGE3MIN")]
        public static bool StatusRange3_RC_STATUSMANUALDIALRANGE3MIN_Valid(INode self)
        {
            string sMax = self.GetSiblingNotNull<IStrField>("RC_STATUSMANUALDIALRANGE3MAX").Value;
            string sMin = self.Cast<IStrField>().Value;
            if (false == IsMaxMinMatched(sMin, sMax))
            {
                self.SendInvalidError(CPSErrorCodes.RC_STATUSMANUALDIALRANGE3MIN_MAX);
                return false;
            }
            return true;
        }
    }
}
