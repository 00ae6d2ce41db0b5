/*
 * Shows a record's number as read-only text. Text is computed from the record's RecNum each time
 * it is read, writes are ignored, and NeedSetText always refuses, so the value cannot be edited
 * through this field.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.Common.Field.ReferField;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.Exceptions;
using BL.Core;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class RecNumberField : StringField
    {
        private readonly string _format;

        private readonly IRecord _record;

        private readonly int _baseIdx;

        public RecNumberField(IRecord record, string format, int baseIdx = 1) : base(null)
        {
            _record = record;
            _format = format;
            _baseIdx = baseIdx;
        }

        public override string Text
        {
            get
            {
                // Without a format the number is RecNum + 1 and baseIdx is not used; with a format
                // it is RecNum + baseIdx, formatted in the current culture. Example: RecNum 4 with
                // format "CH{0}" and baseIdx 0 gives "CH4".
                if (_format == null)
                {
                    return (_record.RecNum + 1).ToString(System.Globalization.CultureInfo.CurrentCulture);
                }
                else
                {
                    return
                        string.Format(System.Globalization.CultureInfo.CurrentCulture, _format,
                            (_record.RecNum + _baseIdx));
                }
            }
            set
            {
            }
        }

        protected override bool NeedSetText(string value)
        {
            return false;
        }

        // 200 should be big enough for anyone.
        public override int MaxLength => 200;

        /// <summary>
        /// Comparisons use the computed text, so they follow the record's current number.
        /// </summary>
        public override string ValueForCompare => Text;
    }


}
