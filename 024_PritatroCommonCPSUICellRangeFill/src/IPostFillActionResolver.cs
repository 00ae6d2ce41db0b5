using System;

namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    /// <summary>
    /// Picks None, Undo or Commit after a fill from pending changes and the fill's exception.
    /// </summary>
    public interface IPostFillActionResolver
    {
        PostFillAction Resolve(bool changesPending, Exception fillExcpetion);
    }
}
