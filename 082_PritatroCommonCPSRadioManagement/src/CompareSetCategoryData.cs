/*
 * Pairs a source with a target set category, and a source with a target set, for comparison, and
 * answers matching questions about each pair. ExistMatch tells whether both sides are present. The
 * visibility checks dereference both sides and so expect ExistMatch to hold, while IsTopSingleSet
 * throws InvalidOperationException when either side is missing.
 */
using System;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class CompareSetCategoryData
    {
        public SetCategory SourceSetCategory { get; set; }
        public SetCategory TargetSetCategory { get; set; }

        public override string ToString()
        {
            // For Logger
            if (SourceSetCategory != null)
            {
                return SourceSetCategory.ToString();
            }

            // The target is used only when the source is missing.
            return TargetSetCategory.ToString();
        }

        public bool ExistMatch()
        {
            return SourceSetCategory != null && TargetSetCategory != null;
        }

        public bool Invisible()
        {
            return !SourceSetCategory.Visible && !TargetSetCategory.Visible;
        }

        public bool IsVisibleMatch()
        {
            return SourceSetCategory.Visible == TargetSetCategory.Visible;
        }

        public bool IsTopSingleSet()
        {
            // Root is special, consider it as a top single
            // PCR Radio Information is very very special! Come on!
            if (SourceSetCategory == null || TargetSetCategory == null)
            {
                throw new InvalidOperationException();
            }

            // Special radio sets, matched by name, count as top single sets before the
            // single-instance check; only the source category decides the result.
            if (CompareUtility.IsRadioSpecialSet(SourceSetCategory))
            {
                return true;
            }

            return ConfigEditorUtility.IsSetCategorySingleInstance(SourceSetCategory);
        }
    }

    public class CompareSetData
    {
        public Set SourceSet { get; set; }
        public Set TargetSet { get; set; }

        public bool ExistMatch()
        {
            return SourceSet != null && TargetSet != null;
        }

        public bool IsVisibleMatch()
        {
            return SourceSet.IsVisible == TargetSet.IsVisible;
        }
    }
}
