namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// The family of radios a language pack is made for, stored as its number on packages,
    /// codeplugs and templates. No caller shows the numbers: the members are numbered in order.
    /// </summary>
    public enum LanguagePackFamily
    {
        Unknown,
        Default,
        Trbo,
        Malta,
        Paradise,
        TiTan,
        Pritatro3
    }
}
