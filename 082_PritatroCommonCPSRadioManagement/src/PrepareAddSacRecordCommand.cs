using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// This command is used to prepare add library SAC record
    /// </summary>
    internal class PrepareAddSacRecordCommand : CommandBase
    {
        /// <summary>
        /// Check whether can execute.
        /// </summary>
        /// <param name="paras">Parameters of command.</param>
        /// <returns>Can execute or not.</returns>
        public override bool CanExecute(params object[] paras)
        {
            // Only the record text in paras[0] is checked. A null or empty parameter array throws
            // here instead of returning false.
            if (string.IsNullOrEmpty(paras[0] as string))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Execute command.
        /// </summary>
        /// <param name="paras">Parameters of command.</param>
        /// <returns>Command is executed successfully or not.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            // 1.Get paramas.
            string addRecordText = paras[0] as string;
            // The dialog owns the adding; this only builds its context with a validator. Success
            // is returned regardless of what the user does in the dialog.
            var interaction = InteractionFactory.GetInstance();
            var sacRecordContext = new AddSACRecordContext(addRecordText);
            sacRecordContext.Validator = new PcrsacRecordContextValidator();
            interaction.ShowAddSACRecordDialog(sacRecordContext);

            return true;
        }
    }
}
