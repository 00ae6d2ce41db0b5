/*
 * Data grid of radios that uses a radio-specific row selector and listens on the UI thread for a
 * radio imported locally. If a record with that radio's ID is already shown, it is selected.
 * Otherwise the ID is stored on the selector as AwaitedRadioId.
 */
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Controls.CustomControls.XamGridHelpers;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Selection;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class RMRadioDataGrid : RMDataGrid
    {
        public RMRadioDataGrid()
            : base(false)
        {
            _rmDataGridRowSelector = new RMRadioDataGridRowSelector(this);

            _eventAggregator.Value.GetEvent<RadioImportedLocallyEvent>().Subscribe(OnRadioImportedLocally, ThreadOption.UIThread);
        }

        private void OnRadioImportedLocally(System.Guid radioGuid)
        {
            // Each record's DataItem is cast to RadioBase, and the first one with a matching ID is
            // used.
            var radioRecord = Records.Cast<DataRecord>().FirstOrDefault(x => ((RadioBase) x.DataItem).ID == radioGuid);
            if (radioRecord is not null)
            {
                _rmDataGridRowSelector.SelectNewRecords(new Record[] { radioRecord});
            }
            else
            {
                ((RMRadioDataGridRowSelector)_rmDataGridRowSelector).AwaitedRadioId = radioGuid;
            }
        }
    }
}
