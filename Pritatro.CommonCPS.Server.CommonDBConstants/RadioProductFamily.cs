namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// The product families a radio's product family number is compared with when a CSV import
    /// checks a radio for a general package. No caller, comment or data shows their numbers, so
    /// the members are numbered in order; None comes first, so a value never set reads None.
    /// </summary>
    public enum RadioProductFamily
    {
        None,
        PCRFlexR2,
        PCRFlex2,
    }
}
