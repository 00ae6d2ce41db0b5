/*
 * Unpack-only converters that set a field's GUI value from data other than its own CP value.
 * MinSpeakerVolumeMuted_Converter derives a flag from the sibling RC_MINVOL's CP value.
 * DMR3SiteListRefConverter resolves the site that owns a referenced site-list item by walking the
 * DMR3Systems record set.
 */
using System;
using System.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface.Converters;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// Sets RC_MINVOL_MUTED from the CP value of RC_MINVOL.
    /// The flag is true when the CP value of RC_MINVOL is 128.
    /// </summary>
    [BLValueConverterAttribute("GeneralSettings", "RC_MINVOL_MUTED", ProductFamily.MC3600)]
    class MinSpeakerVolumeMuted_Converter : UnpackOnlyConverter
    {

        /// <summary>
        /// Set checkCPValueForUnpack as false.
        /// </summary>
        public MinSpeakerVolumeMuted_Converter()
        {
            // UnPack reads only the sibling's CP value and never this field's own.
            checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            IBoolField rcMinVolMuted = ConvertTo<IBoolField>(dlField);
            // The sibling must be an integer field for its CPValue to be read on the next lines.
            IIntegerField rcMinVol = (dlField.GetSibling("RC_MINVOL") as IIntegerField);
            // For example, a CP value of 128 sets the flag true, while 127 or 129 sets it false.
            int cpValueOfRCMINVOL = Convert.ToInt32(rcMinVol.CPValue, NumberFormatInfo.InvariantInfo);
            rcMinVolMuted.Value
                = (128 == cpValueOfRCMINVOL) ? true : false;
        }
    }

    /// <summary>
    /// Sets a site-list reference to the UUID of the site whose DMR3SiteListItems contain the
    /// record referenced by the sibling field.
    /// </summary>
    [BLValueConverterAttribute("DMR3PreferredSiteListItems", "PREFERSITELISTDLL_DMR3SITEDLLITEM_DMR3SiteList", ProductFamily.DMR)]
    public class DMR3SiteListRefConverter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            IRefField refField = ConvertTo<IRefField>(dlField);
            // For example, PREFERSITELISTDLL_DMR3SITEDLLITEM_DMR3SiteList gives the sibling name
            // PREFERSITELISTDLL_DMR3SITEDLLITEM.
            string siteFieldName = dlField.Name.Replace("_DMR3SiteList", "");
            IRefField siteRef = refField.GetSibling(siteFieldName) as IRefField;
            IRecSet systemSet = dlField.Document.Root.GetRecSetOfTopLevel("DMR3Systems");
            ReferenceValue sitRefValue = siteRef.CPValue as ReferenceValue;
            // A sibling that resolved to a prepend value maps to the name of this field's first
            // prepend entry, and no search is done.
            if (sitRefValue.ResolveStatus == ResolvedStatus.SUCCESS && sitRefValue.IsPrependValue)
            {
                refField.Value = refField.PrependKeyValueList[0].Value.Name;
                return;
            }
            // The search goes three levels deep, through systems, then sites, then site-list
            // items, and stops at the first item whose UUID matches.
            foreach (IRecord sytemRec in systemSet)
            {
                foreach (IRecord sitRec in sytemRec.GetRecSetFromSelf("DMR3Sites"))
                {
                    foreach (IRecord sitListRec in sitRec.GetRecSetFromSelf("DMR3SiteListItems"))
                    {
                        if (sitListRec.UUID == sitRefValue.ReferRecord.UUID)
                        {
                            refField.Value = sitRec.UUID;
                            return;
                        }
                    }
                }
            }
            // If no item matches, UnPack throws instead of leaving the value unset.
            throw new Exception("cannot find refering site: " + refField.FullName);
        }
    }
}
