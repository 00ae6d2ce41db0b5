/*
 * SetFake is a root, non-teleport Set built from a record summary. Its name, comments, date and
 * product family are read from its own FieldCollection by field name, and each entry is cast to
 * IStringEdit.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Utility;
using System.Windows;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.Interface;
using Pritatro.CommonCPS.Common;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public class SetFake : Set
    {
        /// <summary>
        /// Fields returns this collection. The properties below read SetName, Comments,
        /// LastModifiedDate and ProductFamily from it.
        /// </summary>
        private readonly FieldCollection fields;
        public SetFake(RecordSummary efSetSummary)
            : base(efSetSummary)
        {
            this.fields = new FieldCollection();
            TelePortMode = false;
        }

        public override bool IsRoot
        {
            get { return true; }
        }

        public override string Name
        {
            get { return (this.Fields["SetName"] as IStringEdit).Text; }
        }

        public override string Comments
        {
            get { return (this.Fields["Comments"] as IStringEdit).Text; }
        }

        public override string Date
        {
            get { return (this.Fields["LastModifiedDate"] as IStringEdit).Text; }
        }

        public string ProductFamily
        {
            get { return (this.Fields["ProductFamily"] as IStringEdit).Text; }
        }

        public override FieldCollection Fields
        {
            get { return this.fields; }
        }

        /// <summary>
        /// Overridden as a no-op, so this set's fields are never cleared.
        /// </summary>
        public override void ClearFields()
        {
        }
    }
}
