/*
 * Describes one row of a comparison result by pairing a source item and a target item, either of
 * which may be missing. Path and FieldName come from the source when present, otherwise from the
 * target, otherwise they are empty. Each side's value falls back to a localized not-available text
 * when that side is absent.
 */
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class CompareResultViewInfo : UIModelBase
    {
        public string PathForGui { get; set; }

        /// <summary>
        /// Example: a field that exists only in the target has a null Source, so Path returns
        /// Target.Path while SourceValue shows the not-available text.
        /// </summary>
        public string Path
        {
            get
            {
                if (null != Source)
                {
                    return Source.Path;
                }
                if (null != Target)
                {
                    return Target.Path;
                }
                return string.Empty;
            }
        }

        public string FieldName
        {
            get
            {
                if (null != Source)
                {
                    return Source.FieldName;
                }
                if (null != Target)
                {
                    return Target.FieldName;
                }
                return string.Empty;
            }
        }

        public string SourceValue
        {
            get
            {
                return null != Source ? Source.Value : Resources.RMC_CompareResult_NA;
            }
        }

        public string TargetValue
        {
            get
            {
                return null != Target ? Target.Value : Resources.RMC_CompareResult_NA;
            }
        }

        public CompareResultViewInfoItem Source { get; set; }

        public CompareResultViewInfoItem Target { get; set; }

        public bool CanNavigate { get; set; }

        public bool IsViewDifference { get; set; }
    }
}
