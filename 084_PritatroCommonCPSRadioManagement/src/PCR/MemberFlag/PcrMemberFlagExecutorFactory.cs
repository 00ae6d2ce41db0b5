/*
 * Wires up a flag executor: one service built over the record set and selection list is handed
 * both to the handler factory and to the executor, so all handlers share it.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.Fields.Interface;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR.MemberFlag
{
    internal class PcrMemberFlagExecutorFactory : IPcrMemberFlagExecutorFactory
    {
        public IPcrMemberFlagExecutor GeneratePcrMemberFlagExecutor(
            IRecSet recordSet, IMultiSelectionList multiSelectionList, IEditorPrependData editorPrependData)
        {
            var service = new PcrMemberFlagExecutorService(recordSet, multiSelectionList);
            var handlerFactory = new HandlerFactory(service,editorPrependData);

            return new PcrMemberFlagExecutor(service, handlerFactory);
        }
    }
}
