/*
 * Extends the dynamic reference field's display text by prefixing the referenced record's set
 * name, e.g. a record in set "Zones" shown as "Z1" becomes "Zones/Z1"; the SetMiss marker and
 * records whose set has an empty name keep the base text unchanged.
 */
using System.Globalization;
using BL.Core.Interface;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.Common.Field.ReferField
{
    public class NormalRefFieldWithTypePrefix : DynamicNormalRefField
    {
        public NormalRefFieldWithTypePrefix(IRefField refField) : base(refField) { }
        protected override string BuildSetValueStr(IRecord originalRecord)
        {
            var setValueStr = base.BuildSetValueStr(originalRecord);
            if (setValueStr.Equals(ConfigEditorConst.SetMiss))
            {
                return setValueStr;
            }

            if (string.IsNullOrEmpty(originalRecord.RecSet.Name))
            {
                return setValueStr;
            }

            return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", originalRecord.RecSet.Name, setValueStr);
        }
    }
}
