/*
 * Prism event carrying the Guid of a radio that was imported locally.
 */
using System;
using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events {
    public class RadioImportedLocallyEvent : CompositePresentationEvent<Guid> {

    }
}
