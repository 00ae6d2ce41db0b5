/*
 * Builds a DBNode tree from a visited BL document. The first record set that is neither virtual
 * nor radio-specific becomes RootNode; each later non-empty set becomes a RefSet node, and each
 * record becomes a DBNode record, hung under the parent found by walking its full path. Records
 * are cached by UUID so that their stored fields can be attached when the fields are visited,
 * which needs each record header visited before its fields.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BL.Constructor.Interface;
using BL.Core.Interface;
using BL.DBNodeOperation;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Operations
{
	internal class ExportDBNodeVisitor : Visitor
	{
		private readonly Dictionary<string, DBNode>  recordsCache = new Dictionary<string, DBNode>(); 
		internal DBNode RootNode
		{
			get; 
			private set;
		}

		public override void VisitField(IField blField)
		{
			if (!RecordToDBNodeUtil.IsStoredField(blField))
			{
                return ;
            }
			var field = RecordToDBNodeUtil.CreateField(blField);
            // Depends on VisitRecordHeader having already cached the owning record under its UUID.
            this.recordsCache[(blField.Parent as IRecord).UUID].AddChild(field);
		}

		public override void VisitRecordHeader(IRecord blRecord)
		{
            if (blRecord.FullName.Contains("Radios"))
			{
				return ;
            }
			DBNode record = RecordToDBNodeUtil.CreateRecord(blRecord);
            if (blRecord.Parent.Parent.IsTheRootNode())//forbefore device set record
            {
                record.ProductFamily  = (int)blRecord.Document.ProductLine;
            }
			AddToParent(record, blRecord.FullName);
            this.recordsCache.Add(blRecord.UUID,record);
		}

		public override void VisitRecSetHeader(IRecSet set)
		{
			if (set.IsVirtual || set.IsRadioSpecific)
			{
				return ;
			}

			// The first qualifying set only names the root and gets no RefSet node of its own.
			if(RootNode == null)
			{
				RootNode = new DBNode();
				RootNode.Name = set.Name;
				return ;
			}

			if (set.TotalNum > 0)
			{
				DBNode recSet = new RefSet();
				(recSet as RefSet).IsForceLoadSet = set.RecSetNatureType == NatureType.MDControl || set.RecSetNatureType == NatureType.WithForceLoad;
				recSet.Name = set.Name;
				AddToParent(recSet, set.FullName);
			}
		}

		private void AddToParent(DBNode node, string fullPath)
		{
            var parent = GetParentNode(fullPath);
            if (parent == null)
			{
				return;
			}
            
			parent.AddChild(node);
		}

		private DBNode GetParentNode(string fullPath)
		{
			// For example "A/B[C]" becomes "A/B/C" and splits into A, B, C; the walk below starts
			// at the third segment.
			fullPath = fullPath.Replace('[', '/');
			fullPath = fullPath.Replace("" + ']', string.Empty);

			var paths = fullPath.Split('/');

			DBNode rt = RootNode;
			for (int i = 2; i < paths.Length; i++)
			{
				if (rt.ChildNodesList == null)
				{
					return rt;
				}
				var child = rt.ChildNodesList.FirstOrDefault(t => t.Name == paths[i]);
				if (child == null)
				{
					//contains embedded set
					if (RootNode.Name == paths[i])
					{
						// A segment equal to the root's name restarts the walk from the root.
						rt = RootNode;
					}
					else
					{
						return rt;
					}
				}
				else
				{
					rt = child;
				}
			}
			return rt;
		}
	}
}
