/*
 * Wraps an arbitrary Data object as a field that can never be edited or pasted and whose
 * visibility is fixed at construction. Its main work is ValueForCompare, which turns radio feature
 * data into flat text so two fields can be compared as strings.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.ResourceRepository;

    public class DataField : FieldBase
    {
        private readonly bool isVisible;

        /// <summary>
        /// Passes null to the base constructor and sets Name afterwards; visibility cannot change
        /// later.
        /// </summary>
        public DataField(string name, bool isVisible)
            : base(null)
        {
            this.isVisible = isVisible;
            this.Name = name;
        }

        public object Data { get; set; }

        public override bool IsEditable
        {
            get
            {
                return false;
            }
        }

        public override bool IsVisible
        {
            get { return this.isVisible; }
        }

        public override bool IsPasteable
        {
            get
            {
                return false;
            }
        }

        public override string ValueForCompare
        {
            get
            {
                // For a radio, each feature adds "name-status;", so features A and B with statuses
                // X and Y give "A-X;B-Y;".
                var value = this.Data as RadioBase;
                if (value != null)
                {
                    var builder = new StringBuilder();
                    foreach (var item in value.RadioFeatureSet)
                    {
                        var feaoption = item;
                        builder.Append(string.Format(CultureInfo.CurrentCulture, "{0}-{1};", feaoption.FeatureName, feaoption.FeatureStatus));
                    }

                    return builder.ToString();
                }

                var features = this.Data as List<BLFeatureOption>;
                if (features != null)
                {
                    if (features == null || !features.Any())
                    {
                        return string.Empty;
                    }

                    StringBuilder builder = new StringBuilder();
                    foreach (var f in features)
                    {
                        // Here the status is shown as the resource text keyed by its name, and
                        // entries are joined with no separator; a missing resource yields null,
                        // which string.Format prints as empty.
                        var statusString = Resources.ResourceManager.GetString(f.FeatureStatus.ToString());
                        builder.Append(string.Format(CultureInfo.CurrentCulture, "{0}-{1}", f.FeatureName, statusString));
                    }

                    return builder.ToString();
                }

                // Any other kind of Data falls back to the base comparison text.
                return base.ValueForCompare;
            }
        }
    }
}
