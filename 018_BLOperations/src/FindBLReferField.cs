/*
 * Gathers every reference field met during the visit into ReferFields, in visit order.
 */
using System.Collections.Generic;
using BL.Core.Interface;

namespace BL.Operations
{
	internal class FindBLReferField : Visitor
	{
		public List<IRefField> ReferFields { get; } = new List<IRefField>();

		public override void VisitField(IField field)
		{
			if (field is IRefField)
			{
				ReferFields.Add(field as IRefField);
			}
		}
	}
}
