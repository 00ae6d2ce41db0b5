namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// The template fields a grid edit changes. No caller, comment or data shows their numbers,
    /// so the members are numbered in order.
    /// </summary>
    public enum TemplateFieldType
    {
        Comment,
        Name,
    }
}
