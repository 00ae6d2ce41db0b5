using System.Collections.Generic;
using System.IO;
using Pritatro.Common.CombineTools;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive
{
    /// <summary>
    /// Reads a CPS archive: the CombineTool container of the serialized PBA, the serialized device
    /// info and, when CombineToolEnh wrote it, the serialized list of additional objects.
    /// </summary>
    public class XpbaArchiveIo : IArchiveIo
    {
        public const string FileExtension = ".xpba";

        public ArchiveInfo Read(string filePath)
        {
            byte[] data = File.ReadAllBytes(filePath);
            if (!CombineTool.IsPbaPlus_enhanced(data))
            {
                return null;
            }

            List<byte[]> parts = CombineTool.Decode(data);
            var pbaObject = PbaObject.DeserializeFromBytes(parts[0]);
            var deviceInfo = (DeviceInfo)CombineTool.ByteArrayToObject(parts[1]);
            var additionalObjectList = parts.Count > 2
                ? (List<KeyValuePair<ObjectIdentifier, object>>)CombineTool.ByteArrayToObject(parts[2])
                : null;
            return new ArchiveInfo(Cps2ArchiveTypes.Cps2Dat, deviceInfo, pbaObject, filePath, additionalObjectList);
        }
    }
}
