// Names of record sets of the business logic document. Each name stands for the set of that name.
namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    public static class BlNames
    {
        public const string Radios = "Radios";
    }
}
