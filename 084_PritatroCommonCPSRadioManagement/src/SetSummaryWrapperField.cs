/*
 * Shows a record summary's set name as a read-only string field: the constructor copies the
 * summary's SetName into Text, and ToString and ValueForCompare both return that Text.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class SetSummaryWrapperField : FieldBase, IStringEdit
    {
        /// <summary>
        /// The base gets a null node, so all state lives in Text and Name; recordSummary must not
        /// be null, since SetName is read from it directly.
        /// </summary>
        public SetSummaryWrapperField(RecordSummary recordSummary, string name)
            : base(null)
        {
            this.Text = recordSummary.SetName;
            this.Name = name;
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
            get { return true; }
        }

        public string Text
        {
            get;
            set;
        }

        public int MaxLength
        {
            get { return 1024; }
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

        /// <summary>
        /// Returns Text, so list displays show the set name, or null if SetName was null.
        /// </summary>
        public override string ToString()
        {
            return this.Text;
        }
    }
}
