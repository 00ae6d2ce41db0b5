using BL.Compile.Core.Interface;

namespace BL.Compile.Core
{ 
    /// <summary>
    /// Class for abstracting CRC polynomial
    /// </summary>
    public sealed class CrcPolynomial : ICrcPolynomial
    {
        /// <summary>
        /// Holds a polynomial's value, its length and a description, none of which can be changed
        /// after construction.
        /// </summary>
        public CrcPolynomial(int value, int length, string description)
        {
            this.Value = value;
            this.Length = length;
            this.Description = description;
        }

        /// <summary>
        /// Polynomial value
        /// </summary>
        public int Value { get; }

        /// <summary>
        /// Polynomial length
        /// </summary>
        public int Length { get; }

        /// <summary>
        /// Description of this polynomial
        /// </summary>
        public string Description { get; }
    }
}
