/*
 * Clones one source SAC record's settings onto every other selected SAC record as a background
 * batch job. The constructor snapshots the source's cloneable fields once into a list of
 * field/value pairs. For each target other than the source, a fresh copy of that list is adjusted
 * by device-type and site-type rules, sent to the SAC record service, and the returned record is
 * pushed into the view cache. A shared site-selection pair is rewritten per target, so targets are
 * processed one after another.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
   public class CloneSACRecordBatchOp : AbstractBatchOp<PCRManageSystemSACInfo>
   {
       /// <summary>
       /// Snapshot of the source's field values, built once by PrepareSACRecordsValue and copied,
       /// never edited, for each target.
       /// </summary>
       private List<KeyValuePair<SACRecordFieldType, object>> _SourceItemValue;
       /// <summary>
       /// The record whose values are cloned; matched by ID so it is skipped when it also appears
       /// in the selection.
       /// </summary>
       private readonly PCRManageSystemSACInfo _SourceItem;
       /// <summary>
       /// Holds the current Site pair; its key is always SACRecordFieldType.Site, so removing by
       /// its key strips every Site entry from a list.
       /// </summary>
       private  KeyValuePair<SACRecordFieldType, object> _TempSiteSelection;
       /// <summary>
       /// RF device types that share site compatibility with each other; the next list plays the
       /// same role for gateway-type devices.
       /// </summary>
       private readonly List<string> _RFSiteTypes; 
       private readonly List<string> _GWSiteTypes;

      
       /// <summary>
       /// The selection is expected to contain the source, which is why the total is one less than
       /// the list size.
       /// </summary>
       public CloneSACRecordBatchOp(IList<PCRManageSystemSACInfo> sacRecords, PCRManageSystemSACInfo sourceItem)
       {
           SelectedItems = sacRecords;
           TotalItemCount = SelectedItems.Count - 1;
           _SourceItem = sourceItem;
           // Must run before OnDoWork, which copies _SourceItemValue for each target.
           PrepareSACRecordsValue(sourceItem);
          
           _RFSiteTypes = new List<string>() { SACDeviceType.RF_CONV.ToString(), SACDeviceType.RF_MOTOTURBOCONV.ToString() };
           _GWSiteTypes = new List<string>() { SACDeviceType.TP_IP_GATEWAY.ToString(), SACDeviceType.MOTOBRIDGE.ToString(), SACDeviceType.STANDALONE.ToString() };
       }
       public override JobType Type
       {
           get { return JobType.CLONE_SAC_RECORD_JOB; }
       }

       public override string JobName
       {
           get { return Pritatro.CommonCPS.ResourceRepository.Resources.CloneSACRecordsBatchJob; }
       }

      /// <summary>
      /// Progress counts only targets other than the source, and a target still counts when the
      /// service is missing or the clone returns nothing.
      /// </summary>
      protected override void OnDoWork(DoWorkEventArgs e)
      {
          int finishedCount = 0;
          ISacRecordService sacRecordService = ServiceContainer.Instance.SacRecordService;
          foreach (PCRManageSystemSACInfo targetItem in SelectedItems)
          {
              // Cancellation is checked before each target, so targets already cloned stay cloned.
              if (CancellationPending)
              {
                  return;
              }
              if (targetItem.ID != _SourceItem.ID)
              {
                  if (sacRecordService != null)
                  {
                      // Each target gets its own adjusted copy, so changes for one target never
                      // leak into the next.
                      List<KeyValuePair<SACRecordFieldType, object>> validRecords = UncloneableFieldHandle(targetItem);
                      var newSacRecordSummary = sacRecordService.CloneSACRecordFields(JobContainerGuid, targetItem.ToServerModel().ConvertTo(), validRecords);
                      // A null result leaves the cached view untouched for this target.
                      if (newSacRecordSummary != null)
                      {
                          var uiModel = newSacRecordSummary.ToUiModel();
                          ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<PCRManageSystemSACInfo>() { uiModel });
                      }
                  }
                  finishedCount++;
                  ReportProgress(finishedCount);
              }
          }
      }
       #region CloneSACRecord

       /// <summary>
       /// Builds the field list for one target: the snapshot, minus UserDomainID when an RF_CONV
       /// source meets a different device type, with the Site value chosen by site compatibility
       /// when the source has a site. Example: source RF_CONV with site X; target RF_MOTOTURBOCONV
       /// gets no UserDomainID but Site X; target STANDALONE with site Y gets no UserDomainID and
       /// keeps Site Y.
       /// </summary>
       private List<KeyValuePair<SACRecordFieldType, object>> UncloneableFieldHandle(PCRManageSystemSACInfo targetSAC)
       {
           // Copying into a new array and list keeps _SourceItemValue intact across targets.
           KeyValuePair<SACRecordFieldType, object>[] sourceSacRecord = new KeyValuePair<SACRecordFieldType, object>[_SourceItemValue.Count];
           _SourceItemValue.CopyTo(sourceSacRecord);
           List<KeyValuePair<SACRecordFieldType, object>> validRecords = sourceSacRecord.ToList();

           if (!IsDeviceTypeCompatible(_SourceItem, targetSAC))
           {
               if (_SourceItem.DeviceType.Equals(SACDeviceType.RF_CONV.ToString()))
               {
                   if (validRecords.Any(a => a.Key == SACRecordFieldType.UserDomainID))
                   {
                       validRecords.RemoveAll(a => a.Key == SACRecordFieldType.UserDomainID);
                   }
               }
           }
           // With no source site, the snapshot's Site entry (null) is sent as it stands.
           if (_SourceItem.SACSiteSelUuid != Guid.Empty)
           {
               if (IsSiteTypeCompatible(_SourceItem, targetSAC))
               {
                   // Drops the null Site entry from the snapshot before adding the real one, so
                   // the list keeps a single Site pair.
                   validRecords.RemoveAll(a => a.Key == _TempSiteSelection.Key);
                   _TempSiteSelection = new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.Site, _SourceItem.SACSiteSelUuid);
                   validRecords.Add(_TempSiteSelection);
               }
               else
               {
                   validRecords.RemoveAll(a => a.Key == _TempSiteSelection.Key);
                   // With incompatible site types, the target keeps its own site, or gets null if
                   // it has none.
                   if (targetSAC.SACSiteSelUuid == Guid.Empty)
                   {
                       _TempSiteSelection=new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.Site, null);
                       
                   }
                   else
                   {
                       _TempSiteSelection = new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.Site, targetSAC.SACSiteSelUuid);
                      
                   }
                   validRecords.Add(_TempSiteSelection);
               }
           }
           return validRecords;
       }

       /// <summary>
       /// Same device type is always compatible; otherwise both devices must be in the RF group or
       /// both in the gateway group. Example: RF_CONV and TP_IP_GATEWAY are neither, so false.
       /// </summary>
       private bool IsSiteTypeCompatible(PCRManageSystemSACInfo sourceItem, PCRManageSystemSACInfo targetItem)
       {
           if (IsDeviceTypeCompatible(sourceItem, targetItem))
           {
               return true;
           }
           if (_RFSiteTypes.Contains(sourceItem.DeviceType) && _RFSiteTypes.Contains(targetItem.DeviceType))
           {
               return true;
           }
           if (_GWSiteTypes.Contains(sourceItem.DeviceType) && _GWSiteTypes.Contains(targetItem.DeviceType))
           {
               return true;
           }
           return false;
       }
       /// <summary>
       /// Plain string equality of the two DeviceType values; a null source DeviceType would throw
       /// here.
       /// </summary>
       private bool IsDeviceTypeCompatible(PCRManageSystemSACInfo sourceItem, PCRManageSystemSACInfo targetItem)
       {
           if (sourceItem.DeviceType.Equals(targetItem.DeviceType))
           {
               return true;
           }
           return false;
       }

       /// <summary>
       /// Starts the list with a Site pair whose value is null, which UncloneableFieldHandle later
       /// replaces or leaves as it is.
       /// </summary>
       private void PrepareSACRecordsValue(PCRManageSystemSACInfo sourceItem)
       {
           _SourceItemValue = new List<KeyValuePair<SACRecordFieldType, object>>();
           _TempSiteSelection = new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.Site, null);
           _SourceItemValue.Add(_TempSiteSelection);
           // An empty Guid is stored as null instead of Guid.Empty; RecordingSite below follows
           // the same rule.
           if (sourceItem.TelephoneGatewayUuid != Guid.Empty)
           {
               _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.TelephoneGW, sourceItem.TelephoneGatewayUuid));
           }
           else
           {
               _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.TelephoneGW, null));
           }
           if (sourceItem.RecordingSiteUuid != Guid.Empty)
           {
               _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.RecordingSite, sourceItem.RecordingSiteUuid));
           }
           else
           {
               _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.RecordingSite, null));
           }
           // The flags below are copied as stored on the source, with no checks against the
           // target.
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.EnableOnSystem, sourceItem.EnabledOnSystem));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.BroadcastVoiceCall, sourceItem.BroadcastVoiceCall));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.CallAlert, sourceItem.CallAlert));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.GroupDataCall, sourceItem.GroupDataCall));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.GroupVoiceCall, sourceItem.GroupVoiceCall));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.IndividualDataCall, sourceItem.IndividualDataCall));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.IndividualVoiceCall, sourceItem.IndividualVoiceCall));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.InitiateStunRevive, sourceItem.InitiateStunRevive));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.MultiSiteAllCall, sourceItem.MultiSiteAllCall));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.QueuePriority, sourceItem.QueuePriority));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.RadioCheckTX, sourceItem.RadioCheckTX));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.StatusCall, sourceItem.StatusCall));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.SysAllCallTX, sourceItem.SystemAllCallTx));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.KillRX, sourceItem.KillRX));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.KillTX, sourceItem.KillTx));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.DgnaRX, sourceItem.DgnaRx));

           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.Preempt, sourceItem.Preempt));

           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.ReceiveIndividualVCall, sourceItem.ReceiveIndividualVoiceCall));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.ReceiveRemoteMonitor, sourceItem.ReceiveRemoteMonitor));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.ReceiveStunRevive, sourceItem.ReceiveStunRevive));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.ReceiveTelphoneCall, sourceItem.ReceiveTelephoneCall));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.EmergencyCall, sourceItem.EmergencyCall));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.RemoteMonitor, sourceItem.RemoteMonitor));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.ShortDataCall, sourceItem.ShortDataCall));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.SiteAllCall, sourceItem.SiteAllCall));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.TelephoneCall, sourceItem.TelephoneCall));
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.VoiceInterrupt, sourceItem.VoiceInterruptTX));

           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.ViewableEmergencyAlarm, sourceItem.VIEA));

           // UserDomainID is added last and is the only field removed for incompatible RF_CONV
           // clones.
           _SourceItemValue.Add(new KeyValuePair<SACRecordFieldType, object>(SACRecordFieldType.UserDomainID, sourceItem.UserDomainID));
       }
       #endregion
   }
}
