/*
 * Prism event asking for the SRO write device dialog, with an SROWriteRadioContext payload.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events {
    public class ShowSROWriteDeviceDialogRequestedEvent : CompositePresentationEvent<SROWriteRadioContext> {
    }
}
