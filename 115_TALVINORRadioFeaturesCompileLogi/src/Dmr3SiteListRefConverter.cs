/*
 * Unpacks a DMR3 preferred-site-list field by reading the reference held in a companion sibling
 * field. It writes one of three things into this field: NONE, the first prepended entry, or the
 * UUID of the site that owns the referred site-list item.
 */
using System;
using System.Globalization;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;


namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("DMR3PreferredSiteListItems", "PREFERSITELISTDLL_DMR3SITEDLLITEM_DMR3SiteList", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_DMR)]
    public class Dmr3SiteListRefConverter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            var refField = dlField.Cast<IRefField>();
            // The companion is this field's name without its suffix, so
            // PREFERSITELISTDLL_DMR3SITEDLLITEM_DMR3SiteList reads
            // PREFERSITELISTDLL_DMR3SITEDLLITEM.
            var refFieldName = dlField.Name.Replace("_DMR3SiteList", "");
            var siteRefField = refField.GetSiblingNotNull<IRefField>(refFieldName);
            var sysList = dlField.Document.Root.GetRecSetOfTopLevel("DMR3Systems");
            var refValue = siteRefField.CPValue as ReferenceValue;
            // Cases are tried in order; UnResolved references, and resolved ones that are not
            // prepend values, fall through to the search.
            if (refValue.ResolveStatus == ResolvedStatus.UnresolvedNone)
            {
                refField.Value = "NONE";
            }
            else if (refValue.ResolveStatus == ResolvedStatus.Resolved && refValue.IsPrependValue)
            {
                refField.Value = refField.PrependKeyValueList[0].Value.Name;
            }
            else if (UnpackUnResolved(refField, sysList, refValue) == false)
            {
                throw new ArgumentNullException("dlField",
                    string.Format(CultureInfo.InvariantCulture, "cannot find referring site: {0}",
                        refField?.FullName));
            }
        }
        
        /// <summary>
        /// Searches every system's sites and each site's list items. At the first item whose UUID
        /// matches the referred record, it stores the owning site's UUID, not the item's, and
        /// returns true.
        /// </summary>
        static bool UnpackUnResolved(IRefField refFld, IRecSet sysList, ReferenceValue refValue)
        {
            foreach (var system in sysList)
            {
                var siteSet = system.GetRecSetFromSelf("DMR3Sites");
                foreach (var site in siteSet)
                {
                    var itemSet = site.GetRecSetFromSelf("DMR3SiteListItems");
                    foreach (var item in itemSet)
                    {
                        if (item.UUID == refValue.ReferRecord.UUID)
                        {
                            refFld.Value = site.UUID;
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
