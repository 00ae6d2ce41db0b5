using BL.Core.Interface;

namespace BL.RFHooks.Hooks
{
    /// <summary>
    /// Constraint level groups. State is the highest level whose constraint stays within its top
    /// set: a constraint at State or above depends on other sets (and is re-run when they
    /// change), and one above State reaches across top sets.
    /// </summary>
    public static class ConsGroup
    {
        public const ConstraintLevel State = ConstraintLevel.IntraTopSet;
    }

    /// <summary>
    /// Exceptions a constraint may declare with [ConsException].
    /// </summary>
    public static class ExceptionTypeEnum
    {
        /// <summary>
        /// A value setter that is allowed to set a value across top sets.
        /// </summary>
        public const ConsExceptionType CrossTopMarkSetValue = ConsExceptionType.CrossTopSet_ValueSetter;
    }
}
