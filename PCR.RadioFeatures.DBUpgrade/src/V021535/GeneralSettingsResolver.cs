using BL.DBUpgrade;

namespace PCR.RadioFeatures.DBUpgrade.V021535
{
    /// <summary>
    /// The general settings of a configuration saved before data model 2.153.50 (the metadata's
    /// 01.00.00) take the field that 01.01.00 adds, RC_TXPREAMBLEDUR, with its default from the
    /// upgrade sets; no value of theirs changes.
    /// </summary>
    [DBResolverSet(MasterSet = "GeneralSettings", ToVersion = "2.153.50")]
    class GeneralSettingsResolver
    {
    }
}
