/*
 * Holds a record's UUID with two indexes, BllIndex and CPIndex, all readonly and set once by the
 * constructor.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.Helper
{
    public class Dmr3Object
    {
        public readonly string Uuid;
        public readonly int BllIndex;
        public readonly int CPIndex;

        public Dmr3Object(string uid, int bIndex, int cIndex)
        {
            Uuid = uid;
            BllIndex = bIndex;
            CPIndex = cIndex;
        }
    }
}
