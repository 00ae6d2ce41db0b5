/*
 * Makes Distinct treat two ValidationInformation items as equal when their Names match, ignoring
 * every other property; a null Name throws in GetHashCode.
 */
using System.Collections.Generic;
using BL.Compile.Interface;

namespace TALVINOR.Operations.PacSpecialLogic.CFS
{
    internal class DistinctValidationInfoComparer : IEqualityComparer<ValidationInformation>
    {
        public bool Equals(ValidationInformation x, ValidationInformation y)
        {
            return x.Name == y.Name;
        }

        public int GetHashCode(ValidationInformation obj)
        {
            return obj.Name.GetHashCode();
        }
    }
}
