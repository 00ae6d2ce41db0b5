/*
 * Holds the inputs for MGM requests: one type serves both single-member requests and group
 * requests, and the constructor chosen decides which properties are filled while the rest stay
 * null. MGMRequestor serializes these objects to JSON, so public property names become JSON field
 * names.
 */
using System.Collections.Generic;

namespace Pritatro.ExternalServices.MGM
{
    /// <summary>
    /// Wraps one member id; each entry of the Members list serializes as an object with a memberId
    /// field.
    /// </summary>
    public struct MemberId
    {
        public string memberId { get; set; }
        public MemberId(string Id)
        {
            memberId = Id;
        }
    }
    public class MGMRequestParams : IMGMRequestParams
    {
        private string groupId;
        private string displayName;
        private string subject;
        private List<MemberId> memberIds;
        private string memberId;

        public string MemberId
        {
            get { return memberId; }
        }

        public string GroupId
        {
            get { return groupId; }
        }

        public string DisplayName
        {
            get { return displayName; }
        }

        public string Subject
        {
            get { return subject; }
        }

        public List<MemberId> Members
        {
            get { return memberIds; }
        }

        /// <summary>
        /// Member-only form: GroupId, DisplayName, Subject and Members stay null.
        /// </summary>
        public MGMRequestParams(string sMemberId)
        {
            memberId = sMemberId;
        }

        /// <summary>
        /// Group form: MemberId stays null, and the list is kept by reference, not copied.
        /// </summary>
        public MGMRequestParams(string groupGroupId, string groupDisplayName, string groupSubject, List<MemberId> radioIds)
        {
            groupId = groupGroupId;
            displayName = groupDisplayName;
            subject = groupSubject;
            memberIds = radioIds;
        }
    }

    public interface IMGMRequestParams
    {
        string MemberId { get; }
        string GroupId { get; }
        string DisplayName { get; }
        string Subject { get; }
        List<MemberId> Members { get; }
    }
}
