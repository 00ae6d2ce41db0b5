/*
 * Fixes the offset at -1, ignoring the context's target position.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class MoveSetUpCommand : MoveSetCommand
    {
        public MoveSetUpCommand()
        {
            this._offset = -1;
        }
    }
}
