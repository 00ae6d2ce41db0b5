using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// This command is used to prepare add library TGSA record
    /// </summary>
    internal class PrepareAddTgsaRecordCommand : CommandBase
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
        /// Execuete command.
        /// </summary>
        /// <param name="paras">Parameters of command.</param>
        /// <returns>Command is executed successfully or not.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            // 1.Get paramas.
            var addRecordText = paras[0] as string;
            // Nothing is added here; the dialog is given a context with a validator and adds the
            // record itself. Execution reports success even if the user cancels.
            var interaction = InteractionFactory.GetInstance();
            var tgsaRecordContext = new AddTGSARecordContext(addRecordText);
            tgsaRecordContext.Validator = new PcrtgsaRecordContextValidator();
            interaction.ShowAddTGSARecordDialog(tgsaRecordContext);
            return true;
        }
    }
}
