namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Callers name the type but none of its members, so it has none.
    /// </summary>
    public enum ReservedType
    {
    }
}
