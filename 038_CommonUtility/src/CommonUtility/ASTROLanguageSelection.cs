namespace CommonUtility
{
    /// <summary>
    /// The display languages of an ASTRO radio; a language ID is the member's name. No caller
    /// shows the numbers: the members are numbered in order.
    /// </summary>
    public enum ASTROLanguageSelection
    {
        ID_ENGLISH,
        ID_FRENCH,
        ID_SPANISH,
        ID_PORTUGUESE,
        ID_BAHASA,
        ID_HEBREW,
        ID_RUSSIAN,
        ID_CHINESETRADITIONAL,
        ID_ARABIC,
        ID_ENGLISH_AU,
        ID_SPANISH_AR,
        ID_SPANISH_CL,
        ID_SPANISH_CO
    }
}
