using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Lookup arguments for selecting options. ProductIdentifier, ModelNumber, Options, AppOptions
    /// and Region are inputs; CurrentProductFamily and Version are filled in as results.
    /// </summary>
    public class SelectMVOArguments
    {
        /// <summary>
        /// Result: The output product family type. If this value is not product family, such as "ALL", then the result is also ALL.
        /// </summary>
        public CommonDBConstants.ProductFamily CurrentProductFamily { get; set; }
        /// <summary>
        /// Result: The output is the 03 version is found in ImportMap
        /// </summary>
        public string Version { get; set; }
        /// <summary>
        /// Argument: ProductIdentifier
        /// </summary>
        public string ProductIdentifier { get; set; }
        /// <summary>
        /// Argument: ModelNumber.
        /// </summary>
        public string ModelNumber { get; set; }

        /// <summary>
        /// Both option collections start empty rather than null, so callers can add to them without
        /// a null check.
        /// </summary>
        public SelectMVOArguments()
        {
            Options = new OptionsCollection();
            AppOptions = new OptionsCollection();
        }
        /// <summary>
        /// Argument: Codeplug's Options.
        /// </summary>
        public OptionsCollection Options { get; set; }
        /// <summary>
        /// Argument: Codeplug's AppOptions.
        /// </summary>
        public OptionsCollection AppOptions { get; set; }
        /// <summary>
        /// Argument: The product's @Region value
        /// </summary>
        public RegionName Region { get; set; }
    }
}
