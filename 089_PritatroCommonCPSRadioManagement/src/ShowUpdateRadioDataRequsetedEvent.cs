using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Update Radio Data dialog Requseted event Public Class.
    /// </summary>
    public class ShowUpdateRadioDataRequsetedEvent:CompositePresentationEvent<UpdateRadioContext>
    {
    }
}
