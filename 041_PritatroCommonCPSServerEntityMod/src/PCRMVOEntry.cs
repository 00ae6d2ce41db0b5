namespace Pritatro.CommonCPS.Server.EntityModel
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.Serialization;

    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// PCR MVO entry data
    /// </summary>
    [DataContract]
    public class PCRMVOEntry : MVOEntry
    {
        /// <summary>
        /// PCR MVO Entry initializer
        /// </summary>
        public PCRMVOEntry()
        {
            // AppOptions starts as an empty list, so callers can add to it without a null check.
            this.AppOptions = new List<HOption>();
            // New entries default to the 32M flash size, so Is32MRepeater is true until
            // SetFlashSize changes it.
            this.FlashSize = FlashSize_32M;
        }

        /// <summary>
        /// performs a cloning operation
        /// </summary>
        /// <returns>
        /// The cloned object.
        /// </returns>
        public override object Clone()
        {
            // The base clone is taken as the result; only AppOptions is copied again below so the
            // clone gets its own list.
            object result = base.Clone();
            // The test is on the clone's list; a null list stays null. The copy is shallow, so
            // both lists share the same HOption objects.
            if ((result as PCRMVOEntry).AppOptions != null)
            {
                (result as PCRMVOEntry).AppOptions = this.AppOptions.ToList();
            }
            return result;
        }

        /// <summary>
        /// Determine is the radio is a 32M repeater.
        /// </summary>
        /// <returns>The radio is a 32M repeater or not.</returns>
        public bool Is32MRepeater()
        {
            // True only for an exact match with the 32M flash size constant; any other or null
            // value counts as not 32M.
            if (string.Equals(this.FlashSize, FlashSize_32M))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the ID with model number append Tanapa Number
        /// </summary>
        public override string IDString
        {
            get
            {
                // The Tanapa number tells apart two PCR products that share a model number, so it
                // is added to the ID when present.
                if (!string.IsNullOrEmpty(this.TanapaNumber))
                {
                    return this.ModelNumber + "_" + this.TanapaNumber;
                }

                return this.ModelNumber;
            }
        }

        /// <summary>
        /// Sets the flash size.
        /// </summary>
        /// <param name="flashSize">Flash size</param>
        public override void SetFlashSize(string flashSize)
        {
            // Empty or null input leaves the current flash size unchanged.
            if (!string.IsNullOrEmpty(flashSize))
            {
                // Only PCR family entries take the new size; other families keep the default.
                if (this.Productfamily.Equals(ProductFamily.PCR))
                {
                    this.FlashSize = flashSize;
                }
            }
        }

        /// <summary>
        /// PCR product have two products with same model number, this TanapaNumber for one of them.
        /// </summary>
        [DataMember]
        public string TanapaNumber { get; set; }

        /// <summary>
        /// App-level Option
        /// </summary>
        [DataMember]
        public List<HOption> AppOptions { get; set; } 

        /// <summary>
        /// Flash Code
        /// </summary>
        [DataMember]
        public string FlashSize { get; set; }

        /// <summary>
        /// Return string format
        /// </summary>
        /// <returns>String result</returns>
        public override string ToString()
        {
            string result = string.Empty;

            if (!string.IsNullOrEmpty(this.TanapaNumber))
            {
                result = string.Format(CultureInfo.InvariantCulture, "[{0}]{1}_{2}@{3}#{4}", this.Productfamily, this.ModelNumber, this.TanapaNumber, this.Version, this.Region);
            }
            else
            {
                result = string.Format(CultureInfo.InvariantCulture, "[{0}]{1}@{2}#{3}", this.Productfamily, this.ModelNumber, this.Version, this.Region);
            }

            // Each option tag is added with a "+", in list order; AppOptions are not part of the
            // string.
            if (this.Options != null && this.Options.Any())
            {
                foreach (var option in this.Options)
                {
                    result = result + "+" + option.OptionTag;
                }
            }

            return result;
        }
    }
}
