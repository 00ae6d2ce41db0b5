namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// No caller, comment or data shows their numbers, so the members are numbered in order.
    /// </summary>
    public enum Operator
    {
        Equal,
        LessThan,
        LessThanOrEqual,
        MoreThan,
        MoreThanOrEqual,
        NotEqual,
        Like,
        NotLike,
        LessEqual,
        MoreEqual,
        Unequal,
        Contains,
        NotContains,
        EqualsTo,
        GreaterThan,
        GreaterThanAndOrEqual,
        LessThanAndOrEqual,
        IsNull,
        NotEqualsTo,
        IsNotBlank,
        IsBlank,
        EQ,
        GEQ,
        GT,
        LEQ,
        LT,
        NEQ,
        InRange,
    }
}
