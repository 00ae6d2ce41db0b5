/*
 * Wraps one server event as an event type plus an untyped argument object, for data-contract
 * transport. EventArgs is declared as Object, so the KnownType list names the concrete types
 * DataContractSerializer may find in it. A type not on the list must be made known some other way,
 * or serialization fails. ToEventEntry turns the entry into the client-side ClientEventEntry by
 * passing along the same type and argument.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.ServiceModel.CallBack
{
    /// <summary>
    /// 服务器通知的数据体
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [KnownType(typeof(List<KeyValuePair<int, long>>))]
    [KnownType(typeof(EntityModel.MatrixSymmetricKey))]
    [KnownType(typeof(EntityModel.MatrixRASKey))]    
    [KnownType(typeof(EntityModel.MatrixPrivacyKey))]    
    [KnownType(typeof(EntityModel.MatrixOTAPKey))]    
    [KnownType(typeof(EntityModel.MatrixKey))]    
    [KnownType(typeof(EntityModel.MatrixTemplate))]
    [KnownType(typeof(EntityModel.APXTemplate))]
    [KnownType(typeof(EntityModel.Template))]
    [KnownType(typeof(EntityModel.Package))]
    [KnownType(typeof(EntityModel.Job))]
    [KnownType(typeof(EntityModel.JobContainer))]
    [KnownType(typeof(EntityModel.APXDataProfile))]
    [KnownType(typeof(EntityModel.APXRadioSystem))]
    [KnownType(typeof(EntityModel.PCRRadioSystem))]
    [KnownType(typeof(EntityModel.PCRSiteSelection))]
    [KnownType(typeof(EntityModel.PCRSiteSelectionList))]
    [KnownType(typeof(EntityModel.MatrixCodeplug))]
    [KnownType(typeof(EntityModel.APXCodeplug))]
    [KnownType(typeof(EntityModel.TELTERACodeplug))]
    [KnownType(typeof(EntityModel.Codeplug))]
    [KnownType(typeof(EntityModel.MatrixRadio))]
    [KnownType(typeof(EntityModel.APXRadio))]
    [KnownType(typeof(EntityModel.TELTERARadio))]
    [KnownType(typeof(EntityModel.Radio))]
    [KnownType(typeof(EntityModel.Group))]
    [KnownType(typeof(EntityModel.IEntity))]
    [KnownType(typeof(EntityModel.RadioFeature))]
    [KnownType(typeof(EntityModel.Configuration))]
    [KnownType(typeof(EntityModel.JobContainerSummaryDTO))]
    [KnownType(typeof(EntityModel.JobSummaryViewEntity))]
    [KnownType(typeof(EntityModel.ReadWriteJobViewSummary))]
    [KnownType(typeof(EntityModel.BatchOpJobViewSummary))]
    [KnownType(typeof(EntityModel.RadioSummaryDTO))]
    [KnownType(typeof(EntityModel.APXRadioSummaryDTO))]
    [KnownType(typeof(EntityModel.MatrixRadioSummaryDTO))]
    [KnownType(typeof(EntityModel.TELTERARadioSummaryDTO))]
    [KnownType(typeof(EntityModel.TELTERAPassword))]
    [KnownType(typeof(EntityModel.CallBacks.DBMigrationEventArgs))]
    [KnownType(typeof(EntityModel.CallBacks.DBMigrationProgress))]
    public class ServerEventEntry
    {
        // This is a public field rather than a property, but DataMember still puts it in the
        // contract. Its runtime type decides which KnownType entry applies when it is written.
        [DataMember]
        public Object EventArgs;

        // No parameterless constructor is declared. DataContractSerializer does not need one,
        // because it creates instances without running constructors.
        public ServerEventEntry(ServerEventType eventType, Object eventArgs)
        {
            EventType = eventType;
            EventArgs = eventArgs;
        }

        [DataMember]
        public ServerEventType EventType { get; set; }


        // Passes EventType and the EventArgs reference straight to the ClientEventEntry
        // constructor, without converting either one.
        public Pritatro.CommonCPS.Server.EntityModel.CallBacks.ClientEventEntry ToEventEntry()
        {
            return new EntityModel.CallBacks.ClientEventEntry(EventType, EventArgs);
        }

    }
}
