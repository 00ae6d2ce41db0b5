/*
 * Wraps an integer item id that must not be negative; zero is accepted and any negative value
 * throws.
 */
namespace BL.Compile.Core.Ish
{
    using System;

    public class IshId
    {
        public IshId(int value)
        {
            if (value < 0)
            {
                throw new ArgumentOutOfRangeException("id");
            }

            this.Value = value;
        }

        public int Value { get; }
    }
}
