/*
 * Presents a QuerySummary entity to the UI as a bindable model. Each property reads and writes the
 * summary held by the base wrapper and raises a change notice under its own name only when the new
 * value differs. The group is exposed as a QueryGroup built fresh from the summary on each read,
 * and is written back as a server QueryGroup plus a group id. Conversion to local time happens
 * only when reading the modify time, and comment changes are announced only while the base
 * IsLoading flag is false.
 */
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.ResourceRepository;


namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class Query : EntityWrapper<QuerySummary>
    {
        public Query()
            : base(new QuerySummary())
        {
        }

        public Query(QuerySummary summary)
            : base(summary)
        {
        }

        /// <summary>
        /// Typed alias for the wrapped entity; the properties below read and write through it.
        /// </summary>
        private QuerySummary SummaryEntity
        {
            get { return Entity; }
        }

        public string Name
        {
            get { return SummaryEntity.Name; }
            set
            {
                if (value != SummaryEntity.Name)
                {
                    SummaryEntity.Name = value;
                    RaisePropertyChanged("Name");
                }
            }
        }

        public DateTime? DateTime
        {
            get
            {
                // No stored modify time yields null rather than a converted value.
                if (SummaryEntity.ModifyDateTime == null)
                {
                    return null;
                }

                // Any Kind other than Local, Unspecified included, is treated as UTC and
                // converted; e.g. a stored 12:00 UTC reads as 14:00 on a machine two hours ahead
                // of UTC.
                if (SummaryEntity.ModifyDateTime.Value.Kind != DateTimeKind.Local)
                {
                    return TimeZoneInfo.ConvertTimeFromUtc(SummaryEntity.ModifyDateTime.Value, TimeZoneInfo.Local);
                }
                return SummaryEntity.ModifyDateTime;
            }
            set
            {
                // Lifted nullable equality treats two nulls as equal, so clearing an empty time
                // raises nothing; the value is stored as given, without the conversion the getter
                // applies.
                if (value == SummaryEntity.ModifyDateTime)
                {
                    return;
                }
                SummaryEntity.ModifyDateTime = value;
                RaisePropertyChanged("DateTime");
            }
        }

        public DataMiningQueryType QueryType
        {
            get { return SummaryEntity.DataMiningQueryType; }
            set
            {
                if (value != SummaryEntity.DataMiningQueryType)
                {
                    SummaryEntity.DataMiningQueryType = value;
                    RaisePropertyChanged("QueryType");
                }
            }
        }

        public byte[] TimeStamp
        {
            get { return SummaryEntity.Timestamp; }
            set
            {
                // Arrays compare by reference, so a new array holding the same bytes still counts
                // as a change and raises the notice.
                if (value == SummaryEntity.Timestamp)
                {
                    return;
                }
                SummaryEntity.Timestamp = value;
                RaisePropertyChanged("TimeStamp");
            }
        }

        public override Guid? ID
        {
            get
            {
                return SummaryEntity.Uuid;
            }
            set
            {
                // A null id is ignored and the stored Uuid is kept.
                if (value != null)
                {
                    SummaryEntity.Uuid = (Guid)value;
                }
            }
        }

        /// <summary>
        /// Last group built by the getter, returned unchanged when there is no summary.
        /// </summary>
        private QueryGroup _curGroup ;
        /// <summary>
        /// Get the current group of the query
        /// </summary>
        public QueryGroup CurentGroup
        {
            get
            {
                if (SummaryEntity != null)
                {
                    // A new QueryGroup is built on each read, so two reads return different
                    // instances.
                    QueryGroup result = new QueryGroup();
                    // IsLoading is set around the Name assignment so QueryGroup does not raise its
                    // own Name notice while being filled.
                    result.IsLoading = true;

                    if (SummaryEntity.Group != null)
                    {
                        result.Name = SummaryEntity.Group.Name;
                    }
                    else
                    {
                        // With no group on the summary the name falls back to the localized none
                        // text, while the id still comes from GroupUuid.
                        result.Name = Resources.Group_Field_None;
                    }

                    result.ID = SummaryEntity.GroupUuid;
                    result.IsLoading = false;
                    _curGroup =  result;
                }
                return _curGroup;
            }
            set
            {
                // A group with an id becomes a new server QueryGroup carrying only Uuid and Name;
                // a group without an id clears the summary's group.
                if (value.ID != null)
                {
                    Server.EntityModel.QueryGroup group = new Server.EntityModel.QueryGroup();
                    group.Uuid = (Guid) value.ID;
                    group.Name = value.Name;
                    SummaryEntity.Group = group;
                }
                else
                {
                    SummaryEntity.Group = null;
                }

                // GroupUuid is written in both branches, so a group without an id leaves it null.
                SummaryEntity.GroupUuid = value.ID;
                RaisePropertyChanged("CurentGroup");
            }
        }

        /// <summary>
        /// Get the current group of the query
        /// </summary>
        public Guid? CurentGroupID
        {
            // Reads CurentGroup, which builds a new QueryGroup on each call, and returns its id
            // taken from GroupUuid.
            get
            {
                if (CurentGroup != null)
                {
                    return CurentGroup.ID;
                }
                return null;
            }
        }

        public string GroupName
        {
            get
            {
                if (SummaryEntity.Group != null)
                {
                    return SummaryEntity.Group.Name;
                }
                else
                {
                    return Resources.Group_Field_None;
                }                
            }
            // Writes are accepted and dropped; the name only follows the summary's group.
            set
            {
                // do no thing here. just for bing purpose
            }
        }

        public override string Comments
        {
            get
            {
                // Blank or whitespace-only comments read as empty; any other text reads trimmed.
                if (string.IsNullOrWhiteSpace(SummaryEntity.Comment))
                {
                    return string.Empty;
                }
                else
                {
                    return SummaryEntity.Comment.Trim();
                }
            }
            set
            {
                // Null becomes empty so the Trim below never meets null.
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }
                // The untrimmed value is compared with the stored text, which is kept trimmed.
                if (value != SummaryEntity.Comment)
                {
                    SummaryEntity.Comment = value.Trim();
                    // While IsLoading is true the text is still stored, but no change notice is
                    // raised.
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Comments");
                    }
                }
            }
        }
        /// <summary>
        /// Indicate the Query is opening
        /// </summary>
        public bool IsOpening { get; set; }
        
    }
}
