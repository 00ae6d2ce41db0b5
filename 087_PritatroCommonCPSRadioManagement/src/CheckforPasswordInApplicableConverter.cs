/*
 * Multi-binding converter that turns a password policy and a product family into display text. It
 * returns an empty string while either binding is unset, the NA resource for TETRA, DMR or
 * TETRA_TMO families, and otherwise the resource string of a PCR or ASTRO policy, falling back to
 * NA.
 */
namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using Pritatro.CommonCPS.RadioManagement.ConvertorExtensions;
    using Pritatro.CommonCPS.ResourceRepository;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    public class CheckforPasswordInApplicableConverter : IMultiValueConverter
    {
        public Object Convert(Object[] value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            object passwordPolicy = value[0];
            object productfamily = value[1];

            // WPF supplies UnsetValue before a source resolves; returning early avoids casting
            // UnsetValue to ProductFamily, which would throw.
            if (passwordPolicy == DependencyProperty.UnsetValue || productfamily == DependencyProperty.UnsetValue)
            {
                return String.Empty;
            }
            // A null family skips this check, so the policy type alone decides the text.
            if (productfamily != null)
            {
                if ((ProductFamily)productfamily == ProductFamily.TETRA || (ProductFamily)productfamily == ProductFamily.DMR || (ProductFamily)productfamily == ProductFamily.TETRA_TMO)
                {
                    return Resources.NA;
                }
            }
            if (passwordPolicy is PCRPasswordPolicy)
            {
                return ((PCRPasswordPolicy)passwordPolicy).ToResourceString();
            }
            if (passwordPolicy is ASTROPasswordPolicy)
            {
                return ((ASTROPasswordPolicy)passwordPolicy).ToResourceString();
            }
            // Reached for a null policy or any other policy type.
            return Resources.NA;
        }

        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, System.Globalization.CultureInfo culture)            
        {
            throw new System.NotSupportedException();
        }
    }
}
