/*
 * Multiplies together the original maximum record counts of all visited record sets; for example,
 * nested sets with maximums 10 and 5 give 50. Any weak-type pool clears CalcuateSucess, although
 * Result still includes that set's factor.
 */
using BL.Core.Interface;

namespace BL.Core
{
    internal class PossbileMaxPoolNumVisitor : Visitor
    {
        public bool CalcuateSucess { get; private set; } = true;

        public int Result { get; private set; } = 1;

        public override void VisitRecSet(IRecSet set)
        {
            if (set.IsWeakTypePool)
            {
                CalcuateSucess = false;
            }
            Result = Result * set.MaxNumOriginal;
        }

    }
}
