using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Read-only field over a field of the database (a preload field of a set read from the
    /// server), or over a name only, to hold the field's place in a collection. BLValue is the
    /// stored value; Text is what is shown, which callers may replace.
    /// </summary>
    internal class DbNodeWrapperField : FieldBase, IStringEdit
    {
        private readonly bool isEmpty;

        public DbNodeWrapperField(Field dbField)
            : base(null)
        {
            this.Name = dbField.Name;
            this.BLValue = dbField.Value;
            this.Text = dbField.Value;
        }

        /// <summary>
        /// A field with a name and no value; an empty one only holds a place and is not shown.
        /// </summary>
        public DbNodeWrapperField(string name, bool isEmpty = false)
            : base(null)
        {
            this.Name = name;
            this.isEmpty = isEmpty;
        }

        public string BLValue { get; private set; }

        public string Text { get; set; }

        public int MaxLength
        {
            get { return 1024; }
        }

        public override bool IsApplicable
        {
            get { return true; }
        }

        public override bool IsEditable
        {
            get { return false; }
        }

        public override bool IsValid
        {
            get { return true; }
        }

        public override bool IsVisible
        {
            get { return !this.isEmpty; }
        }

        public override string ValueForCompare
        {
            get { return this.Text; }
        }

        public override bool IsCopyable
        {
            get { return false; }
        }

        public override bool IsPasteable
        {
            get { return false; }
        }

        public override string ToString()
        {
            return this.Text;
        }
    }
}
