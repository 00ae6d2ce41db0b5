/*
 * Int32 series filler that adds a fixed positive step for each cell. Parsing and stepping go
 * through the Try methods, and both DoIncrement overloads throw NotSupportedException.
 */
using System;
using System.Globalization;

namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    public sealed class Int32CellRangeSeriesFiller : CellRangeSeriesFiller<Int32>
    {
        private int _increment;

        /// <summary>
        /// The step defaults to 1 and AutoCorrect to off; this form leaves the name null.
        /// </summary>
        public Int32CellRangeSeriesFiller()
            : this(null, 1, false)
        {

        }

        public Int32CellRangeSeriesFiller(string name, bool autoCorrect = false)
            : this(name, 1, autoCorrect)
        {
        }

        public Int32CellRangeSeriesFiller(string name, int increment, bool autoCorrect)
            : base(name, autoCorrect)
        {
            this.Increment = increment;
        }

        public int Increment
        {
            get
            {
                return _increment;
            }
            // Only steps of 1 or more are accepted; zero or a negative value throws.
            set
            {
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException(nameof(value));
                }
                
                _increment = value;
            }
        }

        protected override bool TryParseValue(string value, out int parsedValue)
        {
            return int.TryParse(value, out parsedValue);
        }

        protected override bool TryDoIncrement(int oldValue, out int newValue)
        {
            return this.TryDoIncrement(oldValue, 1, out newValue);
        }

        /// <summary>
        /// Adds Increment times count to oldValue; for example, 7 with step 3 and count 1 gives 10
        /// and returns true. A result equal to int.MinValue is reported as failure, and the series
        /// filler then skips that cell.
        /// </summary>
        protected override bool TryDoIncrement(int oldValue, int count, out int newValue)
        {
            try
            {
                newValue = oldValue + this.Increment * count;
            }
            catch (OverflowException)
            {
                newValue = int.MinValue;
            }

            return newValue != int.MinValue;
        }

        /// <summary>
        /// Used when AutoCorrect reads back a cell's actual value; throws on text that is not an
        /// integer.
        /// </summary>
        protected override int ParseValue(string value)
        {
            return int.Parse(value, CultureInfo.CurrentCulture);
        }

        protected override int DoIncrement(int value)
        {
            throw new NotSupportedException();
        }

        protected override int DoIncrement(int value, int count)
        {
            throw new NotSupportedException();
        }
    }
}
