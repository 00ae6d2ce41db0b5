namespace BL.Compile.Interface.Converters
{
    /// <summary>
    /// Convert the Frequency between KHz and MHz
    /// </summary>
    public class MhzFrequencyConverter : CPFreqConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MhzFrequencyConverter"/> class
        /// </summary>
        public MhzFrequencyConverter()
            : base(false)
        {
        }
    }    
}
