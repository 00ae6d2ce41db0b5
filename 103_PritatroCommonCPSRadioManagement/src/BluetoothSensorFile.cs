/*
 * Wraps a package summary as a Bluetooth sensor file. It exposes the file's byte size in whole
 * kilobytes. It reads the name, model, manufacturer and PHY fields only when the summary is a
 * PCRBluetoothSensorFileSummary. For any other summary type every getter falls back to an empty
 * string or zero, so callers never get null from these text properties.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class BluetoothSensorFile : PackageBase
    {
        public BluetoothSensorFile() : base(new PackageSummary()) { }
        public BluetoothSensorFile(PackageSummary summary) : base(summary) { }

        public long Size
        {
            get
            {
                // A missing file size reads as 0 KB rather than throwing.
                if (SummaryEntity.FileSize == null)
                {
                    return 0;
                }

                // Round up to the nearest 1 KB
                const int oneKb = 1024;
                // Example: 1 byte gives (1 + 1023) / 1024 = 1, 1024 bytes gives 1, and 1025 bytes
                // gives 2.
                return (SummaryEntity.FileSize.Value + oneKb - 1) / oneKb;
            }

            set
            {
                // Store the smallest byte size that rounds up to the given KB value
                const int oneKb = 1024;
                // Example: setting 2 stores 2048 - 1023 = 1025 bytes, which the getter reads back
                // as 2; setting 0 stores -1023, which reads back as 0.
                SummaryEntity.FileSize = value * oneKb - (oneKb - 1);
            }
        }

        public string BTPackageName
        {
            get
            {
                string btPackageName = string.Empty;

                // Summaries of any other type carry no Bluetooth fields, so the empty default is
                // returned.
                if (!(SummaryEntity is PCRBluetoothSensorFileSummary))
                {
                    return btPackageName;
                }

                PCRBluetoothSensorFileSummary pcrBtFileSummary = SummaryEntity as PCRBluetoothSensorFileSummary;

                // A null stored name is reported as empty, so callers cannot tell null and empty
                // apart.
                if (!string.IsNullOrEmpty(pcrBtFileSummary.BTPackageName))
                {
                    btPackageName = pcrBtFileSummary.BTPackageName;
                }

                return btPackageName;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
            }
        }

        public string ModelNumber
        {
            get
            {
                string modelNumer = string.Empty;

                if (!(SummaryEntity is PCRBluetoothSensorFileSummary))
                {
                    return modelNumer;
                }

                PCRBluetoothSensorFileSummary pcrBtFileSummary = SummaryEntity as PCRBluetoothSensorFileSummary;

                if (!string.IsNullOrEmpty(pcrBtFileSummary.ModelNumber))
                {
                    modelNumer = pcrBtFileSummary.ModelNumber;
                }

                return modelNumer;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
            }
        }

        public string MfgrName
        {
            get
            {
                string mfgrName = string.Empty;

                if (!(SummaryEntity is PCRBluetoothSensorFileSummary))
                {
                    return mfgrName;
                }

                PCRBluetoothSensorFileSummary pcrBtFileSummary = SummaryEntity as PCRBluetoothSensorFileSummary;

                if (!string.IsNullOrEmpty(pcrBtFileSummary.MfgrName))
                {
                    mfgrName = pcrBtFileSummary.MfgrName;
                }

                return mfgrName;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
            }
        }

        public int PhyType
        {
            get
            {
                int phyType = 0;

                // Summaries that are not PCR Bluetooth summaries report PHY type 0.
                if (!(SummaryEntity is PCRBluetoothSensorFileSummary))
                {
                    return phyType;
                }

                PCRBluetoothSensorFileSummary pcrBtFileSummary = SummaryEntity as PCRBluetoothSensorFileSummary;

                if (pcrBtFileSummary != null)
                {
                    phyType = pcrBtFileSummary.PhyType;
                }

                return phyType;
            }
            set
            {
                // Any assignment to PhyType throws InvalidOperationException, so the value can
                // only come from the summary.
                throw new InvalidOperationException();
            }
        }
    }
}
