/*
 * Packs the announcing sites into a 40-byte bitmap with one bit per referenced site ID. UnPack
 * throws NotSupportedException.
 */
using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.SiteAnnouncement
{
    [BLValueConverterAttribute("SiteAnnouncement","SA_ANN_SITES",ProductFamily.ASTRO25TRUNKINGTRANSPORT)]
    public class SA_ANN_SITES_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IRecSet announcingRecSet = dlField.Parent.GetRecSetFromSelf("AnnouncingSites");
            byte[] cpValue = new byte[40];

            foreach (IRecord announcingSiteRecord in announcingRecSet)
            {
                IRefField siteRef = ConvertTo<IRefField>(announcingSiteRecord.GetField("AS_ANN_SITE"));
                int siteId = ConvertTo<IIntegerField>(siteRef.SelRecord.GetField("SLIST_SITEID")).Value;

                // Site ID 10 sets bit 2 of byte 1. Only IDs 0 to 319 fit in 40 bytes, and
                // duplicate IDs set the same bit again.
                cpValue[siteId >> 3] |= (byte)(1 << (siteId % 8));
            }

            dlField.CPValue = cpValue;
        }

        public override void UnPack(IField dlField)
        {
            throw new NotSupportedException();
        }
    }
}
