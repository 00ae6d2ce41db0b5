/*
 * Wraps configuration fields so their stored text is adjusted on the way in or out. CWIDField
 * strips leading zeros when text is set and compares on that stripped text. PLCodeField left-pads
 * its text with zeros to the field's maximum length on read. PCRLastProgramDateField rewrites a
 * slash-separated stored timestamp into a general date-time string and blocks editing, copying and
 * pasting. PrivacyTypeField asks the security category two levels up to rebuild its PCR keys when
 * the enhanced privacy option is chosen.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using BL.Core.Interface;
using BL.Utility;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using TALVINOR.RadioFeatures.Consts;
using PCR.SpecialFeatures;


namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    class CWIDField : StringField
    {
        public CWIDField(IStrField node)
            : base(node)
        {
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // A null value is stored as an empty string; otherwise every leading '0' is
                // removed, so "00123" is stored as "123" and "000" as "".
                base.Text = value == null ? string.Empty : value.TrimStart('0');
            }
        }

        public override string ValueForCompare
        {
            get
            {
                // Comparison uses the already-trimmed text, so values that differ only by leading
                // zeros compare equal.
                return Text;
            }
        }
    }

    class PLCodeField : StringField
    {
        private const char PaddingChar = '0';

        public PLCodeField(IStrField node)
            : base(node)
        {
        }

        public override string Text
        {
            get
            {
                // Padding happens on read only, so storage keeps the short form: with MaxLength 5,
                // a stored "12" reads as "00012". A value already at or above MaxLength is
                // returned unchanged, because PadLeft never truncates.
                return base.Text.PadLeft(MaxLength, PaddingChar);
            }
            set
            {
                base.Text = value;
            }
        }

        protected override bool NeedSetText(string value)
        {
            // Compares against the padded text, so assigning "00012" when "12" is stored counts as
            // no change, while assigning "12" counts as a change.
            return !string.Equals(Text, value, StringComparison.Ordinal);
        }
    }


    class PCRLastProgramDateField : StringField
    {
        public PCRLastProgramDateField(IStrField node)
            : base(node)
        {
        }

        [SuppressMessage("Microsoft.Style", "IDE0030:Null check can be simplified", Justification = "local variable")]
        public override string Text
        {
            get 
            {
                // Reads the raw node value directly instead of base.Text; the literal "N/A" is
                // passed through untouched.
                object value = (this.Node as IStrField).Value;
                string tmpResult = (string)value;

                if (tmpResult != "N/A")
                {
                    // The stored value is expected to hold at least five slash-separated parts in
                    // year/month/day/hour/minute order; a two-character year gets "20" prefixed.
                    string[] arr = tmpResult.Split(new string[] { "/" }, StringSplitOptions.None);
                    if (arr[0].Length == 2)
                    {
                        arr[0] = "20" + arr[0];
                    }

                    // The parts are reordered into month/day/year hour:minute so that the pattern
                    // on the next line can parse them.
                    tmpResult = string.Format(CultureInfo.InvariantCulture, "{0}/{1}/{2} {3}:{4}", arr[1], arr[2], arr[0], arr[3], arr[4]);
                    DateTimeFormatInfo myDateTimeFormat = new DateTimeFormatInfo { ShortDatePattern = "MM/dd/yyyy HH:mm"};
                    DateTime dateTime = DateTime.Parse(tmpResult, myDateTimeFormat);
                    // Only marks the parsed value as local time; no time-zone conversion happens.
                    dateTime = DateTime.SpecifyKind(dateTime, DateTimeKind.Local);
                    // The invariant "G" format gives month/day/year with hours, minutes and
                    // seconds.
                    tmpResult = dateTime.ToString("G", CultureInfo.InvariantCulture);
                }
                return tmpResult;
            }
            set
            {
                //Do nothing.
            }
        }

        /// <summary>
        /// Always false, which together with the empty setter makes the field read-only from the
        /// UI.
        /// </summary>
        protected override bool NeedSetText(string value)
        {
            return false;
        }

        /// <summary>
        /// Copy and paste are both disabled for this computed display value.
        /// </summary>
        public override bool IsCopyable
        {
            get
            {
                return false;
            }
        }

        public override bool IsPasteable
        {
            get
            {
                return false;
            }
        }
    }

    class PrivacyTypeField : NormalListField
    {
        #region operator
        public PrivacyTypeField(IListField field)
            : base(field)
        {

        }
        #endregion


        protected override void SelectedItemChanged()
        {
            //RAPTOR-12927 - UpdatePCRKeys after private type setting, which is to generate PCR Key for showing in PCR Key List
            if (this.BLField.Value == RC_PRVCYSVCTP_Lov.ENHPRVCY.Key)
            {
                // The PCR key update happens only when the grandparent node is a
                // SetCategorySecurityNormal; the base handling runs afterwards in every case.
                if ((this.Parent.Parent as SetCategorySecurityNormal) != null)
                {
                    (this.Parent.Parent as SetCategorySecurityNormal).UpdatePCRKeys();
                }
            }
            base.SelectedItemChanged();
        }

    }




}
