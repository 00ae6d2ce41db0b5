/*
 * Holds a source DataTable, a target path, a provider and a block size. Copy runs the provider's
 * Initialize, Insert and Close in that order. IsDataTableEmpty is true for a null or row-less
 * table, but Copy does not check it itself.
 */
using System.Data;

namespace TALVINOR.CMDBLL.SpecialLogic.ProvisioningSpecialHandling
{
    internal class DataTableBulkCopy
    {
        internal DataTable SourceTable { get; private set; }

        internal IBatchProvider Provider { get; private set; }

        internal int BlockSize { get; set; }

        internal string TargetPath { get; private set; }

        internal bool IsDataTableEmpty
        {
            get { return this.SourceTable == null || this.SourceTable.Rows.Count == 0; }
        }

        public DataTableBulkCopy(DataTable src, string tgtLocation, IBatchProvider provider, int blockSize)
        {
            this.SourceTable = src;
            this.Provider = provider;
            this.BlockSize = blockSize;
            this.TargetPath = tgtLocation;
        }

        public void Copy()
        {
            this.Provider.Initialize(this.TargetPath);
            
            this.Provider.Insert(this.SourceTable, this.BlockSize);

            this.Provider.Close();
        }
    }
}
