using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Core.Interface
{
    /// <summary>
    /// One record of a record set: its fields and embedded sets, its number in the set and the
    /// UUID that identifies it.
    /// </summary>
    public interface IRecord : INodeSet
    {
        string UUID { get; }
        void SetUuid(string value);
        IRecSet ParentInternal { get; }
        int RecNum { get; }
        int UIRecNum { get; }
        CreateRelationship CreateRel { get; set; }
        byte[] Timestamp { get; set; }
        OptionsCollection OrignalMinimumOption { get; set; }
        string Alias { get; }
        IList<IRefField> ListAllReferFields();
        IList<IRefField> ListAllReferFieldsInSet(string setName);
        IList<IRefField> ListAllReferFieldsFromNode(INode fromNode);
    }
}
