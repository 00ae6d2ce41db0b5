/*
 * Moves several radios to a target group as one batch operation described by a MoveDeviceContext.
 * CanExecute enables the command only when a context with a target group is given. ExecuteCmd
 * checks the context and its radio list, builds a MoveDeviceBatchOp and runs it through the base
 * class's ExecuteBatchOp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.BatchOp;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class MoveDeviceBatchCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            // A null or empty argument array disables the command instead of throwing.
            if (paras == null || !paras.Any())
            {
                return false;
            }


            if ((paras[0] as MoveDeviceContext).TargetGroup == null)
            {
                return false;
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException();
            }

            MoveDeviceContext context = paras[0] as MoveDeviceContext;
            if (context == null)
            {
                throw new ArgumentNullException();
            }

            IList<RadioBase> radios = context.Radios;
            Group group = context.TargetGroup;            
            // An empty radio list raises the same ArgumentNullException as a missing context.
            if (!radios.Any())
            {
                throw new ArgumentNullException();
            }

            MoveDeviceBatchOp batchOp = null;

            if (group != null)
            {
                // A group without an ID is passed to the batch op as a null target, as
                // MoveDeviceCommand also does, rather than as the group object.
                if (!group.ID.HasValue)
                {
                    batchOp = new MoveDeviceBatchOp(radios, null);

                }
                else
                {
                    batchOp = new MoveDeviceBatchOp(radios, group);

                }
            }


            // batchOp stays null only when the context has no target group, a case that CanExecute
            // already rejects.
            this.ExecuteBatchOp(batchOp);

            return null;
        }

    }

}
