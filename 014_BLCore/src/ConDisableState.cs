/*
 * Disabled state: base no-ops drop check requests; Enable leaves it.
 */
using System;

namespace BL.Core
{
    [Serializable]
    public class ConDisableState : AbstractConState
    {
        public ConDisableState(ConstraintManager cm)
            : base(cm)
        {
        }
    }

}
