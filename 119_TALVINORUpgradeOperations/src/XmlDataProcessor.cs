/*
 * Reads and writes the ISH data lists of upgrade images whose file data is XML, and syncs codeplug
 * data, by passing each call straight to the inherited ishHandler.
 */
using Pritatro.Common.Communication.Pba;
using IshUpgradeUtility;
using System.Collections.Generic;
namespace TALVINOR.Upgrade.Operations
{
    class XmlDataProcessor : UpgradeDataProcessor
    {
        public XmlDataProcessor(IshUpgradeUtility.EndianType endianType) : base(endianType) { }
        protected override void WriteIshListToImage(RadioImage image, List<IshUpgradeUtility.IshData> ishDataList, Dictionary<ushort, uint> maxIshTypeItemNumber)
        {
            // Replaces the image's whole fileData with the XML the handler builds from the list,
            // passing the image's FileType and the per-type item limits through unchanged.
            image.fileData = ishHandler.WriteISHDATA2XML(ishDataList, image.FileType, maxIshTypeItemNumber);
        }
        public override List<IshUpgradeUtility.IshData> ReadIshListFromImage(RadioImage image,bool compressed, Dictionary<ushort, uint> maxIshTypeItemNumber)
        {
            // Parses the image's current fileData through the handler, passing the caller's
            // maxIshTypeItemNumber map along.
            return ishHandler.LoadXML2ISHDATA(image.fileData, maxIshTypeItemNumber);
        }
        public override void SyncCodeplugDataIntoUpdateImage(PbaObject pba, IList<byte> partitionsToSync, UpdateStructureFile structureFile)
        {
            ishHandler.SyncCodeplugDataIntoUpdateImage(pba, partitionsToSync,structureFile);
        }
    }
}
