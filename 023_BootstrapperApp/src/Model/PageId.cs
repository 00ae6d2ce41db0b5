/*
 * Identifiers for the wizard pages. PageToVisibilityConverter switches on them to choose which
 * buttons to show.
 */
using System.ComponentModel;

namespace BootstrapperApp.Model
{
    public enum PageId
    {
        Components,
        Destination,
        Features,
        Finish,
        Installation,
        Languages,
        License,
        Summary,
        SystemInfo,
        Welcome,
    }
}
