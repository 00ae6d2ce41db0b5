/*
 * Builds the ordered linked list of wizard pages for the installer type it reports.
 */
using BootstrapperApp.Installer;
using System.Collections.Generic;

namespace BootstrapperApp.InstallerSequence
{
    public interface IInstallerSequenceBuilder
    {
        InstallerType ApplicationInstallerType { get; }

        LinkedList<IPage> Build();
    }
}
