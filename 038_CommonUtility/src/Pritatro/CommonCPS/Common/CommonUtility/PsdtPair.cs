/*
 * Pairs the receive and transmit PSDT files found in a PBA's update data, sorting common-layout
 * images by whether they are remote. It then answers whether the two sides match in full, in
 * version only or in partition layout only. Every match check returns true when either side is
 * missing, so a failed decode or an absent image never blocks a caller.
 */
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.CombineTools;
using System;
using System.Linq;
namespace Pritatro.CommonCPS.Common.CommonUtility
{
    public class PsdtPair : IPsdtPair
    {
        public PsdtInfo RxPsdt { get; set; }
        public PsdtInfo TxPsdt { get; set; }
        public PsdtPair(UpdateDeviceData updateData)
        {
            if (updateData != null)
            {
                foreach (var image in updateData.MemoryImages.OfType<PcrMemoryImage>().Where(i => i.FileType == RadioImage.UpdateFileType.CommonLayout))
                {
                    // Returning here ends the loop, so a side filled by an earlier image stays set
                    // while the other stays null.
                    if (image.fileData == null)
                    {
                        // PSDT are considered matched when PBA doesn't have PSDT
                        return;
                    }
                    // Remote images fill RxPsdt and the rest fill TxPsdt; a later image of the
                    // same kind overwrites an earlier one.
                    if (image.RemoteImage)
                    {
                        this.RxPsdt = new PsdtInfo(image.fileData);
                    }
                    else
                    {
                        this.TxPsdt = new PsdtInfo(image.fileData);
                    }
                }
            }
        }

        public PsdtPair(byte[] pbaData): this(SetupUpdateDataFromByteArray(pbaData))
        {
        }

        private static UpdateDeviceData SetupUpdateDataFromByteArray(byte[] pbaData)
        {
            // Only the first decoded part is deserialized. Any exception yields null, which leaves
            // both sides null.
            try
            {
                return PbaObject.DeserializeFromBytes(CombineTool.Decode(pbaData)[0], false).UpdateData;
            }
            catch
            {
                return null;
            }
        }

        public bool RxTxMatched()
        {
            if (this.RxPsdt == null || this.TxPsdt == null)
            {
                // PSDT are considered matched when PBA doesn't have PSDT
                return true;
            }
            return this.RxPsdt.Equals(this.TxPsdt);
        }

        public bool RxTxVersionMatched()
        {
            if (this.RxPsdt == null || this.TxPsdt == null)
            {
                // PSDT are considered matched when PBA doesn't have PSDT
                return true;
            }
            return this.RxPsdt.Version == this.TxPsdt.Version;
        }

        public bool RxTxLayoutMatched()
        {
            if (this.RxPsdt == null || this.TxPsdt == null)
            {
                // PSDT are considered matched when PBA doesn't have PSDT
                return true;
            }
            return this.RxPsdt.PartitionLayout == this.TxPsdt.PartitionLayout;
        }

        public override string ToString()
        {
            if (this.RxPsdt == null && this.TxPsdt == null)
            {
                return string.Empty;
            }
            // A missing side prints as empty text after its label.
            return FormattableString.Invariant($"> RX: {this.RxPsdt}\r\n> TX: {this.TxPsdt}");
        }
    }
}
