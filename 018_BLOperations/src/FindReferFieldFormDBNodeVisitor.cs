/*
 * Collects, while a DB node tree is visited, each reference field's GUID value with the name of
 * the set it refers to, keyed by that GUID.
 */
using System;
using BL.Constructor.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;using System.Collections.Generic;
namespace BL.Operations
{
    class FindReferFieldFormDBNodeVisitor : DBNodeVisitor
    {
        public Dictionary<Guid, string> RefFieldValueReferTypeDic { get; } = new Dictionary<Guid, string>();

        public override object VisitField(DBNode node, object context)
        {
            if(node is DBRefField)
            {
                DBRefField refField = node as DBRefField;
                // Only fields with a value that passes IsUnqiueRecordIdentifier and a set name are
                // kept. The first set name seen for a GUID wins and later ones are skipped, so Add
                // never hits a duplicate key.
                if(!string.IsNullOrEmpty(refField.Value) && !string.IsNullOrEmpty(refField.ReferSetName) && 
                    refField.Value.IsUnqiueRecordIdentifier() && !RefFieldValueReferTypeDic.ContainsKey(new Guid(refField.Value)))
                {
                    RefFieldValueReferTypeDic.Add(new Guid(refField.Value), refField.ReferSetName);
                }
            }
            return null;
        }
    }
}
