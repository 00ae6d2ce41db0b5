using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Limits a constraint to the product families in Product (None: every family) and to the
    /// codeplug versions in Version: "X" or "X-" from X on, "-X" below X, "X-Y" from X to below
    /// Y, none for every version. A method may carry several.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    public class ProductCPVersionAttribute : Attribute
    {
        public ProductCPVersionAttribute()
        {
        }

        public ProductCPVersionAttribute(ProductFamily product)
        {
            Product = product;
        }

        public ProductFamily Product { get; set; }

        public string Version { get; set; }
    }
}
