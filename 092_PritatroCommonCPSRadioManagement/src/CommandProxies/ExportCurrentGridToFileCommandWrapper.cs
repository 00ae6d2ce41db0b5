/*
 * Puts the grid-export commands of three modules behind one Adapter. Each setter stores its
 * command through Replace, which moves the CanExecuteChanged subscription and refreshes the
 * Adapter. The Adapter then runs the first stored command that can execute at that moment.
 */
using System;
using System.Linq;
using Microsoft.Practices.Prism.Commands;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure.CommandProxies
{
    /// <summary>
    /// Holds one export command per grid. The Adapter exports the grid whose command can run now
    /// (each module's command can run only while its grid is shown) and is disabled when none can.
    /// </summary>
    public class ExportCurrentGridToFileCommandWrapper
    {
        private DelegateCommand _exportRadiosGridToFile;
        private DelegateCommand _exportPcrRadioSystemsGridToFile;
        private DelegateCommand _exportRadioOtarProfilesGridToFile;

        public ExportCurrentGridToFileCommandWrapper()
        {
            // The can-execute test calls CurrentCommand, so the Adapter is enabled exactly when
            // some stored command can run.
            Adapter = new DelegateCommand(() => CurrentCommand()?.Execute(), () => CurrentCommand() != null);
        }

        public DelegateCommand Adapter { get; }

        public DelegateCommand ExportRadiosGridToFile
        {
            set { Replace(ref _exportRadiosGridToFile, value); }
        }

        public DelegateCommand ExportPcrRadioSystemsGridToFile
        {
            set { Replace(ref _exportPcrRadioSystemsGridToFile, value); }
        }

        public DelegateCommand ExportRadioOtarProfilesGridToFile
        {
            set { Replace(ref _exportRadioOtarProfilesGridToFile, value); }
        }

        /// <summary>
        /// Commands are checked in a fixed order: radios, then PCR radio systems, then OTAR
        /// profiles. If two can execute at once, the earlier one wins. Null slots are skipped, so a
        /// module that never set its command never matches.
        /// </summary>
        private DelegateCommand CurrentCommand()
        {
            return new[] { _exportRadiosGridToFile, _exportPcrRadioSystemsGridToFile, _exportRadioOtarProfilesGridToFile }
                .FirstOrDefault(c => c != null && c.CanExecute());
        }

        /// <summary>
        /// Takes the field by ref so one routine serves all three slots. The old command is
        /// unhooked before it is replaced, so it stops refreshing the Adapter.
        /// </summary>
        private void Replace(ref DelegateCommand field, DelegateCommand value)
        {
            if (field != null)
            {
                field.CanExecuteChanged -= OnCommandCanExecuteChanged;
            }

            field = value;
            if (field != null)
            {
                field.CanExecuteChanged += OnCommandCanExecuteChanged;
            }

            Adapter.RaiseCanExecuteChanged();
        }

        private void OnCommandCanExecuteChanged(object sender, EventArgs e)
        {
            Adapter.RaiseCanExecuteChanged();
        }
    }
}
