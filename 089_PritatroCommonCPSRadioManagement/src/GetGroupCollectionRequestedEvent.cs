using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Get Group Collection Requested Event Public Class
    /// </summary>
    public class GetGroupCollectionRequestedEvent : CompositePresentationEvent<List<ObservableCollection<Group>>>
    {
    }
}
