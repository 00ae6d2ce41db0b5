namespace Pritatro.CommonCPS.RadioManagement.CommonBase.Enums
{
    /// <summary>
    /// The colour a radio's change indicator shows: white while nothing is changed, yellow when
    /// only the codeplug is (RadioChangeIndicator.Codeplug). No file shows the other colours.
    /// </summary>
    public enum ChangeIndicatorEnum
    {
        white,
        yellow,
    }
}
