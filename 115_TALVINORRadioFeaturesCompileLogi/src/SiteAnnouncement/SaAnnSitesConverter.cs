using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.SiteAnnouncement
{
    /// <summary>
    /// Pack only. Each announcing site sets one bit in a fixed 113-byte bitmask.
    /// </summary>
    [BLValueConverter("SiteAnnouncement", "SA_ANN_SITES",
        ProductFamily.VIRTUAL, "")]
    public class SaAnnSitesConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IRecSet recListAnnouncingSites = dlField.Parent.GetRecSetFromSelf("AnnouncingSites");

            // 113 bytes hold 904 site bits
            byte[] byteRepBitmask = new byte[113];

            foreach (IRecord recAnnouncingSite in recListAnnouncingSites)
            {
                // For example, site 19 sets bit 3 of byte 2, because 19 >> 3 = 2 and 19 % 8 = 3. A
                // site ID of 904 or more overflows the array.
                int siteId = recAnnouncingSite.GetFieldNotNull<IRefField>("AS_ANN_SITE")
                    .SelRecord.GetFieldNotNull<IIntegerField>("SLIST_SITEID").Value;

                // this is the location in the byte array that we need to correspond the SiteID to in
                // the bit array to ensure we are populating the correct SiteID in the correct location in the bitarray.
                int siteLocationInByte = (siteId >> 3);

                // in byte array each byte (8 bits) represents 8 site id, we should be able to represent 904 different SiteId
                // now we compute the location of corresponding bit based on the siteId from the start 
                // each set of 8 bits starts at 0 and ends at 7 after that we are looking with a new set of 8 bits.
                // We are shifting over 1 by siteId Mod 8 and will 'or' byte with new value.
                byteRepBitmask[siteLocationInByte] |= (byte)(1 << (siteId % 8));
            }

            dlField.CPValue = byteRepBitmask;
        }

        public override void UnPack(IField dlField)
        {
            // The bitmask is never read back into records.
            throw new NotSupportedException();
        }
    }
}
