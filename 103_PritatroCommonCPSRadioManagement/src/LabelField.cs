namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// A field which is used to display information in the UI
    /// </summary>
    public class LabelField : FieldBase, IStringEdit
    {
        private readonly bool isVisible;

        /// <summary>
        /// A label has no backing data, so null is passed to the base.
        /// </summary>
        public LabelField(string name, bool isVisible)
            : base(null)
        {
            Name = name;
            this.isVisible = isVisible;
        }

        /// <summary>
        /// The content to be shown in the UI
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Get the maximum number of constraints
        /// </summary>
        public int MaxLength
        {
            get
            {
                // Fixed upper limit on the text length reported for string editing.
                return 1024;
            }
        }

        /// <summary>
        /// Indicate whether this field is editable
        /// </summary>
        public override bool IsEditable
        {
            get
            {
                // Always read-only and never pasteable, whatever the text.
                return false;
            }
        }

        /// <summary>
        /// Indicate whether the field is visible in the UI
        /// </summary>
        public override bool IsVisible
        {
            get
            {
                return isVisible;
            }
        }

        /// <summary>
        /// Indicate whether the field is modifiable
        /// </summary>
        public override bool IsPasteable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Used to decide whehter this field should be saved to task info
        /// </summary>
        public override string ValueForCompare
        {
            get
            {
                // The displayed text serves as the value used for comparison.
                return Text;
            }
        }
    }
}
