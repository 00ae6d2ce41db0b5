/*
 * Adds rules that turn schedule-job controls on and off as the job type, connection method and
 * related checkboxes change. The base date, time and deferral checks run first. The branch for the
 * changed property then rewrites the context's editable flags and may force values, such as
 * no-switchover for over-the-air writes. Some branches read state that earlier changes left
 * behind, such as PreConnectionMethod and ReadEnableTemp, so the result depends on the order of
 * edits.
 */
namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using System;
    using System.Linq;
    using System.ComponentModel;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    public class PcrScheduleJobContextValidator : ScheduleJobContextValidator
    {
        public override void Validate(UIModelBase uiModel, PropertyChangedEventArgs e)
        {
            var context = (ScheduleJobContext)uiModel;
            if (e == null)
                return;

            // Base checks run first, so date, time and deferral errors are refreshed before the
            // flags below change.
            base.Validate(uiModel, e);
            if (e.PropertyName == "Type")
            {
                if (context.Type == ScheduledJobType.Read)
                {
                    // Any becomes editable only if some radio has no product family, or one
                    // outside the Astro25, Dmr and TriDent values, and no radio is XRC. Example:
                    // radios with Astro25 and no family raise it unless a radio is XRC. This
                    // branch never lowers the flag.
                    if (context.Radios.Any(r => !r.ProductFamily.HasValue || (r.ProductFamily.Value != ProductSubsystemTypes.Astro25RadioSubsystem && r.ProductFamily.Value != ProductSubsystemTypes.DmrRadioSubsystem && r.ProductFamily.Value != ProductSubsystemTypes.TriDentRadioSubsystem)))
                    {
                        if (context.Radios.Any(r => r.ProductFamily.HasValue && r.ProductFamily.Value == ProductSubsystemTypes.XRCRadioSubsystem) == false)
                            context.IsConnectionMethodAnyEditable = true;
                    }

                    // OTA is opened unless IsOTAPAlwayDisable holds; like Any, it is only raised
                    // here.
                    if (!context.IsOTAPAlwayDisable)
                        context.IsConnectionMethodOTAEditable = true;

                    // For reads, RRP, wired and generated-configuration editability copy their
                    // Allowed flags. Apply-to-radio stays locked until generated configuration is
                    // ticked.
                    context.IsConnectionMethodRRPEditable = context.IsConnectionMethodRRPAllowed;
                    context.IsConnectionMethodWiredEditable = context.IsConnectionMethodWiredAllowed;
                    context.IsTypeReadGenerateConfigurationOrTemplateEditable = context.IsTypeReadGenerateConfigurationOrTemplateAllowed;
                    context.IsTypeReadGenerateConfigurationOrTemplateApplyToRadioEditable = false;
                    context.TypeReadGenerateConfigurationOrTemplate = false;
                    context.TypeReadGenerateConfigurationOrTemplateApplyToRadio = false;
                    // Switchover and deferral settings serve only writes, so a read clears and
                    // locks them.
                    context.IsSwitchoverTimerEditable = false;
                    context.IsSuppressARSAfterSwitchoverEditable = false;
                    context.IsTypeWriteNoSwitchoverEditable = false;
                    context.TypeWriteNoSwitchover = false;
                    context.SuppressARSAfterSwitchover = false;
                    // The deferral count is reset to -1 both as the number and as the shown text,
                    // so the two stay in step.
                    context.UserDefersAllowed = -1;
                    context.UIUserDefersAllowed = (-1).ToString();
                    context.UserDefersAllowedEnable = false;
                }
                else if (context.Type == ScheduledJobType.Write)
                {
                    if (context.Radios.Any(r => !r.ProductFamily.HasValue || (r.ProductFamily.Value != ProductSubsystemTypes.Astro25RadioSubsystem && r.ProductFamily.Value != ProductSubsystemTypes.DmrRadioSubsystem && r.ProductFamily.Value != ProductSubsystemTypes.TriDentRadioSubsystem)))
                    {
                        if (context.Radios.Any(r => r.ProductFamily.HasValue && r.ProductFamily.Value == ProductSubsystemTypes.XRCRadioSubsystem) == false)
                            context.IsConnectionMethodAnyEditable = true;
                    }

                    if (!context.IsOTAPAlwayDisable)
                        context.IsConnectionMethodOTAEditable = true;

                    // Unlike reads, a write also opens RRP when the context has an RRP device.
                    context.IsConnectionMethodRRPEditable = (context.IsConnectionMethodRRPAllowed || context.HasRRPDevice);
                    context.IsConnectionMethodWiredEditable = context.IsConnectionMethodWiredAllowed;
                    context.IsTypeReadGenerateConfigurationOrTemplateEditable = false;
                    context.IsTypeReadGenerateConfigurationOrTemplateApplyToRadioEditable = false;
                    context.TypeReadGenerateConfigurationOrTemplate = false;
                    context.TypeReadGenerateConfigurationOrTemplateApplyToRadio = false;

                    // WiredOrOTA and OTA force no-switchover on and lock it. Any other method lets
                    // the user choose, and the timer and ARS suppression follow that choice.
                    if (context.ConnectionMethod != TransportPreference.WiredOrOTA && context.ConnectionMethod != TransportPreference.OTA)
                    {
                        context.IsTypeWriteNoSwitchoverEditable = true;
                        // ARS suppression is cleared as well as locked, so no stale value stays
                        // behind a disabled control.
                        if (context.TypeWriteNoSwitchover)
                        {
                            context.IsSwitchoverTimerEditable = false;
                            context.IsSuppressARSAfterSwitchoverEditable = false;
                            context.SuppressARSAfterSwitchover = false;
                        }
                        else
                        {
                            context.IsSwitchoverTimerEditable = true;
                            context.IsSuppressARSAfterSwitchoverEditable = true;
                        }
                    }
                    else
                    {
                        context.TypeWriteNoSwitchover = true;
                        context.IsTypeWriteNoSwitchoverEditable = false;
                        context.IsSwitchoverTimerEditable = false;
                        context.IsSuppressARSAfterSwitchoverEditable = false;
                        context.SuppressARSAfterSwitchover = false;
                    }
                }
                else if (context.Type == ScheduledJobType.Restore)
                {
                    // A restore is fixed to Wired, with the Any, RRP and Wired choices locked; OTA
                    // may still be raised.
                    context.ConnectionMethod = TransportPreference.Wired;
                    context.IsConnectionMethodAnyEditable = false;
                    if (!context.IsOTAPAlwayDisable)
                        context.IsConnectionMethodOTAEditable = true;
                    context.IsConnectionMethodRRPEditable = false;
                    context.IsConnectionMethodWiredEditable = false;
                    context.IsTypeReadGenerateConfigurationOrTemplateEditable = false;
                    context.IsTypeReadGenerateConfigurationOrTemplateApplyToRadioEditable = false;
                    context.TypeReadGenerateConfigurationOrTemplate = false;
                    context.TypeReadGenerateConfigurationOrTemplateApplyToRadio = false;
                    context.IsTypeWriteNoSwitchoverEditable = false;
                    // Restores leave no-switchover off but open the timer and ARS suppression;
                    // SuppressARSAfterSwitchover is not reset here.
                    context.IsSwitchoverTimerEditable = true;
                    context.IsSuppressARSAfterSwitchoverEditable = true;
                    context.TypeWriteNoSwitchover = false;
                }
            }
            else if (e.PropertyName == "ConnectionMethod")
            {
                // An over-the-air method locks and clears every switchover control, then turns
                // no-switchover back on for writes only, matching the Type branch.
                if (context.ConnectionMethod == TransportPreference.WiredOrOTA || context.ConnectionMethod == TransportPreference.OTA)
                {
                    context.IsTypeWriteNoSwitchoverEditable = false;
                    context.IsSwitchoverTimerEditable = false;
                    context.IsSuppressARSAfterSwitchoverEditable = false;
                    context.SuppressARSAfterSwitchover = false;
                    context.TypeWriteNoSwitchover = false;
                    if (context.Type == ScheduledJobType.Write)
                        context.TypeWriteNoSwitchover = true;
                }
                else
                {
                    if (context.Type == ScheduledJobType.Write)
                    {
                        context.IsTypeWriteNoSwitchoverEditable = true;
                        // No-switchover was forced on under WiredOrOTA, so moving from it to Wired
                        // or RRP clears it. Example: WiredOrOTA to Wired leaves it false and opens
                        // the timer and ARS options. Coming from OTA keeps it on.
                        if (context.PreConnectionMethod == TransportPreference.WiredOrOTA)
                        {
                            if (context.ConnectionMethod == TransportPreference.Wired || context.ConnectionMethod == TransportPreference.RRP)
                                context.TypeWriteNoSwitchover = false;
                        }
                        if (context.TypeWriteNoSwitchover)
                        {
                            context.IsSwitchoverTimerEditable = false;
                            context.IsSuppressARSAfterSwitchoverEditable = false;
                            context.SuppressARSAfterSwitchover = false;
                        }
                        else
                        {
                            context.IsSwitchoverTimerEditable = true;
                            context.IsSuppressARSAfterSwitchoverEditable = true;
                        }
                    }
                    else if (context.Type == ScheduledJobType.Read)
                    {
                        context.IsTypeWriteNoSwitchoverEditable = false;
                        context.TypeWriteNoSwitchover = false;
                        context.IsSwitchoverTimerEditable = false;
                        context.IsSuppressARSAfterSwitchoverEditable = false;
                        context.SuppressARSAfterSwitchover = false;
                    }
                }

                // Under OTA, the Read type stays editable only if RRP read is enabled. The prior
                // state is kept in ReadEnableTemp and restored, then nulled, on any other method.
                // Example: true with RRP read off gives temp true and editable false.
                if (context.ConnectionMethod == TransportPreference.OTA)
                {
                    context.ReadEnableTemp = context.IsTypeReadEditable;
                    context.IsTypeReadEditable = (context.IsTypeReadEditable && context.IsRRPReadEnable);
                }
                else
                {
                    if (context.ReadEnableTemp != null)
                    {
                        context.IsTypeReadEditable = context.ReadEnableTemp.Value;
                        context.ReadEnableTemp = null;
                    }
                }
            }
            else if (e.PropertyName == "TypeWriteNoSwitchover")
            {
                // Only editability follows the checkbox here; SuppressARSAfterSwitchover keeps its
                // value.
                if (context.TypeWriteNoSwitchover)
                {
                    context.IsSwitchoverTimerEditable = false;
                    context.IsSuppressARSAfterSwitchoverEditable = false;
                }
                else
                {
                    context.IsSwitchoverTimerEditable = true;
                    context.IsSuppressARSAfterSwitchoverEditable = true;
                }
            }
            else if (e.PropertyName == "TypeReadGenerateConfigurationOrTemplate")
            {
                if (context.TypeReadGenerateConfigurationOrTemplate)
                {
                    // A restore context always applies the generated configuration to the radio,
                    // so apply-to-radio is ticked and locked; other contexts let the user decide.
                    if (context is ScheduleRestoreJobContext)
                    {
                        context.IsTypeReadGenerateConfigurationOrTemplateApplyToRadioEditable = false;
                        context.TypeReadGenerateConfigurationOrTemplateApplyToRadio = true;
                    }
                    else
                    {
                        context.IsTypeReadGenerateConfigurationOrTemplateApplyToRadioEditable = true;
                    }
                }
                else
                {
                    // Apply-to-radio cannot stay set without its parent option, so it is cleared
                    // and locked.
                    context.IsTypeReadGenerateConfigurationOrTemplateApplyToRadioEditable = false;
                    context.TypeReadGenerateConfigurationOrTemplateApplyToRadio = false;
                }
            }
        }
    }
}
