/*
 * Holds one field difference in which either side may be null, and computes the displayed values
 * each time SourceValue or TargetValue is read.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class FieldCompareResultItem
    {
        private readonly bool _configWithMVO;

        public FieldCompareResultItem(FieldBase source, FieldBase target, bool configWithMVO)
        {
            _configWithMVO = configWithMVO;
            Source = source;
            Target = target;
        }

        public FieldBase Source { get; }

        public string SourceValue
        {
            get { return GetValue(Source); }
        }

        public FieldBase Target { get; }

        public string TargetValue
        {
            get { return GetValue(Target); }
        }

        public override string ToString()
        {
            if (Source != null)
            {
                return Source.Name;
            }

            if (Target != null)
            {
                return Target.Name;
            }

            return string.Empty;
        }

        /// <summary>
        /// A missing side gives null, a side using the MVO default under a configuration without
        /// MVO shows the RMC_Tooltip_MVOdefaultvalueAssigned resource text instead of its value,
        /// and any other field gives its ToString().
        /// </summary>
        private string GetValue(FieldBase field)
        {
            if (field == null)
            {
                return null;
            }

            if (field.UsedMVODefaultValue(_configWithMVO))
            {
                return Resources.RMC_Tooltip_MVOdefaultvalueAssigned;
            }

            return field.ToString();
        }
    }
}
