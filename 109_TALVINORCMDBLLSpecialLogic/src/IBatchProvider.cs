/*
 * Internal contract with three members: initialize from a database path, insert a DataTable with a
 * block size, and close.
 */
using System.Data;

namespace TALVINOR.CMDBLL.SpecialLogic
{
    internal interface IBatchProvider
    {
        void Initialize(string dbPath);
        void Insert(DataTable src, int blockSize);
        void Close();
    }
}
