/*
 * Fixes the offset at +1, ignoring the context's target position.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class MoveSetDownCommand : MoveSetCommand
    {
        public MoveSetDownCommand()
        {
            this._offset = 1;
        }
    }
}
