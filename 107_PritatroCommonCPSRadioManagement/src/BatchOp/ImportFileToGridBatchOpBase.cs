/*
 * Shared base for batch operations that import CSV records into a grid. It holds the parsed file,
 * the culture for parsing values and the target grid information. It also fixes the job type and
 * title for all derived imports.
 */
using System.Globalization;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public abstract class ImportFileToGridBatchOpBase : AbstractBatchOp<string>
    {
        protected readonly CsvFile csvFile;
        protected readonly CultureInfo cultureInfo;
        
        protected ImportFileToGridBatchOpBase(CsvFile csvFile, CultureInfo cultureInfo) : base(null)
        {
            this.csvFile = csvFile;
            this.cultureInfo = cultureInfo;

            // The items carry no data: there is one empty string per record in csvFile.Records, so
            // a file with 40 records yields 40 items.
            SelectedItems = csvFile.Records.Select(csv =>  string.Empty).ToList();
        }

        public RMDataGridInfo DataGridInfo { get; set; }

        /// <summary>
        /// Gets the type of this batch operation.
        /// </summary>
        public override JobType Type
        {
            get { return JobType.CsvFileImporting; }
        }

        /// <summary>
        /// Gets the job name.
        /// </summary>
        public override string JobName
        {
            get { return Resources.General_ImportCsvFile_Title; }
        }
    }
}
