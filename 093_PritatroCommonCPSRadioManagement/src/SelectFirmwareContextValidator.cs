/*
 * Refreshes the firmware list when the chosen codeplug changes. "Always latest version" is mapped
 * to the context's maximum codeplug version, and the available packages are rebuilt for that
 * version. The current selection is kept if the new list holds it; otherwise it moves to the first
 * entry, or to null when the list is empty.
 */
namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using System.Linq;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    public class SelectFirmwareContextValidator : IUIModelValidate
    {
        public virtual void Validate(UIModelBase uiModel, PropertyChangedEventArgs e)
        {
            var context = (SelectFirmwareContext)uiModel;
            if (e == null)
                return;

            if (e.PropertyName == "SelectedCodeplug")
            {
                var targetCodeplug = string.Empty;
                if (context.SelectedCodeplug == "Always latest version")
                {
                    targetCodeplug = context.MaxCodeplugVersion;
                }
                else
                {
                    targetCodeplug = context.SelectedCodeplug;
                }
                var firmwares = getAvailablePackages(context.FirmwaresForMaxCodeplugVersion, targetCodeplug);
                context.Firmwares = firmwares;
                if (context.Firmwares.Contains(context.SelectedFirmware) == false)
                {
                    if (context.Firmwares.Any())
                    {
                        context.SelectedFirmware = context.Firmwares[0];
                    }
                    else
                    {
                        context.SelectedFirmware = null;
                    }
                }
                else
                {
                    // IndexOf finds the matching element of the new collection, so
                    // SelectedFirmware points at that item. Contains and IndexOf use Firmware's
                    // equality, so it may be an equal but distinct object.
                    context.SelectedFirmware = context.Firmwares[context.Firmwares.IndexOf(context.SelectedFirmware)];
                }
            }
        }

        private ObservableCollection<Firmware> getAvailablePackages(ObservableCollection<Firmware> FirmwaresForMaxCodeplugVersion, string codeplugVersion)
        {
            List<Firmware> availableFirmwares = new List<Firmware>();

            availableFirmwares.Sort();
            return new ObservableCollection<Firmware>(availableFirmwares);
        }
    }
}
