/*
 * Lets the user pick a CSV file and turns its rows into DeviceUiModel items. GetDevices asks the
 * interaction layer for a path and returns null when none is chosen. GetDeviceUiModelsFromFile
 * builds a lazy query over EnumerableRows, which opens the file with TextFieldParser only when the
 * result is enumerated. File errors therefore surface during enumeration, not when the command
 * returns.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using System.Collections.Generic;
using System.Linq;
using System;
using Microsoft.VisualBasic.FileIO;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceLicense
{
    public class PrepareImportFromCsvFileCommand : CpsCommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            return GetDevices();
        }

        private IEnumerable<DeviceUiModel> GetDevices()
        {
            var filepath = this.CpsInternalInstances.Interaction.ShowOpenFileDialogForImportFromCSV(false);
            return filepath == null ? null : GetDeviceUiModelsFromFile(filepath);
        }

        public static IEnumerable<DeviceUiModel> GetDeviceUiModelsFromFile(string filepath)
        {
            // Each parsed row, the first included, becomes one model. For example, the row " ab12
            // , M1 " gives serial "AB12" and model "M1", and the IP address gets the
            // not-applicable text because only two fields exist.
            var devicesSource = from row in new EnumerableRows(filepath) 
                select new DeviceUiModel()
                           {
                               SerialNumber = row[0].ToUpperInvariant(),
                               ModelNumber = (row.Length > 1) ? row[1] : Resources.CPS2_Register_Device_NotApplicable,
                               IpAddress = (row.Length > 2) ? row[2] : Resources.CPS2_Register_Device_NotApplicable
                           };

            return devicesSource;
        }

        public override bool CanExecute(params object[] paras)
        {
            // No logic here now.
            return true;
        }
        private class EnumerableRows : IEnumerable<string[]>
        {
            private readonly string _path;

            public EnumerableRows(string path)
            {
                _path = path;
            }

            /// <summary>
            /// Each enumeration reopens the file. The parser is disposed when the loop ends or when
            /// the enumerator is disposed.
            /// </summary>
            public IEnumerator<string[]> GetEnumerator()
            {
                using (var reader = new TextFieldParser(_path))
                {
                    reader.TextFieldType = FieldType.Delimited;
                    reader.SetDelimiters(",");
                    reader.TrimWhiteSpace = true;

                    while(!reader.EndOfData)
                    {
                        yield return reader.ReadFields();
                    }
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }

}
