/*
 * Base for providers that copy DataTable rows into a SQLite database file. Initialize opens the
 * connection and lets the subclass create its table. Insert then writes rows in blocks, with one
 * transaction per block, and hands each row to the subclass's InsertARecord. Close releases the
 * connection. Callers must use Initialize, Insert and Close in that order.
 */
using System;
using System.Data;
using System.Globalization;

using Pritatro.Data.SQLite;

namespace TALVINOR.CMDBLL.SpecialLogic.ProvisioningSpecialHandling
{
    internal abstract class BatchProviderBase : IBatchProvider, IDisposable
    {
        protected SQLiteConnection conn;

        protected abstract void CreateTable();

        protected abstract int InsertARecord(SQLiteCommand cmd, DataRow row);

        protected abstract void ValidateData(string colName, object value);

        public void Initialize(string dbPath)
        {
            this.conn = new SQLiteConnection(string.Format(CultureInfo.InvariantCulture, "Data Source={0}", dbPath));
            try
            {
                this.conn.Open();
                this.CreateTable();
            }
            catch
            {
                // If opening or creating the table fails, the new connection is disposed and the
                // original exception is rethrown to the caller.
                if (this.conn != null)
                {
                    this.conn.Dispose();
                }

                throw;
            }
        }

        public virtual void Insert(DataTable src, int blockSize)
        {
            int remaining = src.Rows.Count;
            int startIdx = 0;
            while (remaining > 0)
            {
                int currentBlockSize = 0;
                // The last block is cut short to the rows left. For example, 250 rows with
                // blockSize 100 give blocks of 100, 100 and 50. An empty table skips the loop and
                // opens no transaction.
                if (blockSize + startIdx > src.Rows.Count)
                {
                    currentBlockSize = src.Rows.Count - startIdx;
                }
                else
                {
                    currentBlockSize = blockSize;
                }

                // Each block is committed on its own. If an insert throws, this transaction is
                // disposed without Commit and so rolled back, but blocks committed earlier stay in
                // the file.
                using (var tran = this.conn.BeginTransaction())
                {
                    // One command object is shared by every row in the block, so InsertARecord
                    // must set up the command text and parameters itself.
                    using (var cmd = this.conn.CreateCommand())
                    {
                        for (int i = startIdx; i < startIdx + currentBlockSize; i++)
                        {
                            this.InsertARecord(cmd, src.Rows[i]);                            
                        }
                    }

                    tran.Commit();
                }

                remaining -= currentBlockSize;
                startIdx += currentBlockSize;
            }
        }

        public void Close()
        {
            if (this.conn != null)
            {
                this.conn.Close();
                // Clearing the field makes a second Close or Dispose do nothing.
                this.conn = null;
            }
        }

        ~BatchProviderBase()
        {
            // The finalizer passes false, so the connection is only closed through an explicit
            // Dispose or Close.
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Close();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
