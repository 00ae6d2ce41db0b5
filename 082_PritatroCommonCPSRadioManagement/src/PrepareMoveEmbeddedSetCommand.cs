using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Opens the move-to-position dialog for one embedded set; paras[0] is the set. The dialog
    /// moves the set to the position the user gives.
    /// </summary>
    internal class PrepareMoveEmbeddedSetCommand : CommandBase
    {
        /// <summary>
        /// A set can be moved only within a category that holds other sets.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            var set = paras != null && paras.Length > 0 ? paras[0] as Set : null;
            return set?.Parent is SetCategory setCategory && setCategory.Sets.Count > 1;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var context = new MoveSetContext { Set = (Set)paras[0] };
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<ShowMoveSetPositionDialogRequestedEvent>().Publish(context);
            return context;
        }
    }
}
