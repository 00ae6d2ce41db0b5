using System.Collections;
using System.Collections.Generic;

namespace IshUpgradeUtility
{
    /// <summary>
    /// ISH access to radio codeplug files (SREC format), as IshHelper gives it.
    /// </summary>
    public interface IIshHelper
    {
        ArrayList ReadSerialNumber();

        void ProcessPartition(string psdtFile, out ulong memoryPartStart, out ulong memoryPartEnd, string partName);

        void PutFileIntoIsh(string partitionFilePath, string partitionName, int srcIshVersion);

        List<IshData> LoadSrec2IshData(string partitionName, string partitionFilePath, string psdtFilePath, int srcIshVersion);

        void Write2Srec(List<IshData> ishdataList, string partitionName, string partitionFile, string newPsdt, int targetIshVersion);
    }
}
