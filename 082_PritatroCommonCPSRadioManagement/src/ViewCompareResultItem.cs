/*
 * Holds one view difference: a label, a property name, both records and their string values;
 * ToString gives the property name or an empty string.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class ViewCompareResultItem
    {
        public string UiLable { get; set; }

        public string FieldName { get; set; }

        public object Source { get; set; }

        public string SourceValue { get; set; }

        public object Target { get; set; }

        public string TargetValue { get; set; }

        public override string ToString()
        {
            return FieldName ?? string.Empty;
        }
    }
}
