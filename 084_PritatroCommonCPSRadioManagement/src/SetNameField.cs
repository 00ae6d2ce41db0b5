using System;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// SetNameField
    /// </summary>
    internal class SetNameField : StringField
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="node">node</param>
        public SetNameField(IStrField node)
                    : base(node)
        {
        }

        /// <summary>
        /// sets the text
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                // Blank input is rejected and the stored name stays. Raising Text makes the bound
                // control show the old value again, except while loading.
                if (string.IsNullOrWhiteSpace(value))
                {
                    if (!this.IsLoading)
                    {
                        this.RaisePropertyChanged("Text");
                    }

                    return;
                }

                // Stored names never start or end with whitespace. For example, "  Zone 1 " is
                // stored as "Zone 1".
                base.Text = value.Trim();
            }
        }

        /// <summary>
        /// Gets max length
        /// </summary>
        public override int MaxLength
        {
            // Names are capped at 120 characters.
            get { return 120; }
        }

        /// <summary>
        /// value for comparison
        /// </summary>
        public override string ValueForCompare
        {
            get
            {
                return this.Text;
            }
        }

        /// <summary>
        /// We should avoid copying setname field
        /// </summary>
        public override bool IsCopyable
        {
            get { return false; }
        }

        /// <summary>
        /// We should avoid pasting setname field
        /// </summary>
        public override bool IsPasteable
        {
            get { return false; }
        }       
    }
}
