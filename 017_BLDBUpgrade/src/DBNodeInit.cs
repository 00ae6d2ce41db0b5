/*
 * Brings a record tree up to the latest set structures. It walks the tree and, for each record of
 * a known set, appends the child nodes that the latest structure defines but the record lacks.
 * Non-record nodes and records whose set name is empty or unknown are left unchanged.
 */
using System;
using System.Collections.Generic;

using System.Linq;

using Pritatro.CommonCPS.Server.EntityModel;
using Record = Pritatro.CommonCPS.Server.EntityModel.Record;


namespace BL.DBUpgrade
{
    class DBNodeInit
    {
        readonly SetStructures setStructures;

        public DBNodeInit(SetStructures setStructures)
        {
            this.setStructures = setStructures;
        }

        public DBNode ToLatestStructure(DBNode node)
        {
            DBNodeTreeNode headNode = new DBNodeTreeNode(node);
            headNode.FrontTraverse(InitRecord);

            return headNode.InnerNode;
            
        }

        private void InitRecord(DBNodeTreeNode node)
        {
            Record record = node.InnerNode as Record;

            if (record == null)
            {
                return;
            }

            string name = node.SetName;

            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            if (this.setStructures.IsSetExist(name))
            {
                Record newRecord = setStructures.GetCloneNewRecord(name);
                this.MergeNewNodesTo(record, newRecord);
            }
        }

        /// <summary>
        /// Matching is by node Name only, and existing nodes keep their values. RefSet children of
        /// the new record are never copied. Example: old children a and b, new children a, c and a
        /// RefSet, so only c is appended.
        /// </summary>
        private void MergeNewNodesTo(Record oldRecord, Record newRecord)
        {
            HashSet<string> oldRecordNodes = new HashSet<string>(oldRecord.ChildNodesList.Select(x=>x.Name));
            foreach (var node in newRecord.ChildNodesList)
            {
                if (node is RefSet)
                {
                    continue;
                }
                
                if (!oldRecordNodes.Contains(node.Name))
                {
                    oldRecord.ChildNodesList.Add(node);
                }
            }
        }


    }
}
