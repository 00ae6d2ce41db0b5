/*
 * Refreshes the invalid-node report for a Configuration or a Set passed as the first argument.
 * CanExecute accepts only those two types. ExecuteCmd casts the argument so the matching Refresh
 * overload on the InvalidNodesReporter.GetInstance() object is called, then returns null.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class RefreshInvaildsCommand : CommandBase
    {
        public override bool  CanExecute(params object[] paras)
        {
 	         if (paras[0] is Configuration || paras[0] is Set)
             {
                 return true;
             }
             return false;              
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            
            if (paras[0] is Configuration)
                InvalidNodesReporter.GetInstance().Refresh(paras[0] as Configuration);
            else if(paras[0] is Set)
                InvalidNodesReporter.GetInstance().Refresh(paras[0] as Set);
            return null;
           
            
        }
    }
}
