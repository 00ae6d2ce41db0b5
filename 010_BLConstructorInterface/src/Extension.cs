using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace BL.Constructor.Interface
{
	//----------------------------------------------------------------------------
	/// <summary>
	/// Visitor Extensions for DBNode classes in BuildLib
	/// </summary>
	//----------------------------------------------------------------------------
	public static class Extension
	{
		/// <summary>
		/// In this method context instance is being used in recursive order. On VisitRecSetHeader or VisitRecSet return null 
		/// to indicate no further traverse of child nodes for that node
		/// </summary>
		/// <param name="node"></param>
		/// <param name="v"></param>
		/// <param name="context"></param>
		public static void Accept(this DBNode node, IVisitor v, object context)
		{
			// The object a node's visit returns becomes the context of each child, so different
			// branches can carry different contexts.
			object returnObj = null;
			if (node is Field)
			{
				v.VisitField(node, context);
				return;
			}
			else if (node is Record)
			{
				// If VisitRecord returns null, the method returns before EndVisitRecord. A begin
				// call can then have no matching end.
				v.BeginVisitRecord(node, context); // This is to ensure begin only gets called before EndVisitRecord
				returnObj = v.VisitRecord(node, context);

				if (returnObj == null) // To not to process child nodes
					return;
			}
			else if (node is RefSet)
			{
				returnObj = v.VisitRecSet(node, context);
			}
			else
			{
				returnObj = v.VisitSRecSet(node, context);
			}

			if (returnObj == null)
				return; // No further traverse of child nodes

            if (node.ChildNodesList != null)
            {
                foreach (var child in node.ChildNodesList)
                {
                    // A RefRecord with no child nodes is skipped. Any other child is visited even
                    // when it is empty.
                    if (!(child is RefRecord) || child.ChildNodesList.Any())
                    {
                        child.Accept(v, returnObj);
                    }
                }
            }

			// EndVisitRecord receives the context that VisitRecord returned, not the one passed
			// in.
			if (node is Record)
				v.EndVisitRecord(node, returnObj);
		}

		/// <summary>
		/// Walks the whole tree whatever the visits return. Only an SRecSet's returned value
		/// reaches its direct Field children. Record and RefSet children start with null context.
		/// </summary>
		public static void AcceptInternal(this DBNode node, IVisitor v)
		{
			object returnObj = null;
			if (node is Field)
			{
				v.VisitField(node, returnObj);
				return;
			}
			else if (node is Record)
			{
				v.BeginVisitRecord(node, returnObj);
				v.VisitRecord(node, returnObj);
			}
			else if (node is RefSet)
			{
				v.VisitRecSet(node, returnObj);
			}
			else
			{
				returnObj = v.VisitSRecSet(node, returnObj);
			}

			if (node.ChildNodesList != null)
			{
				foreach (var child in node.ChildNodesList)
				{
					if (child is Field)
						child.Accept(v, returnObj);
					else
						child.AcceptInternal(v);
				}
			}
			
			if (node is Record)
				v.EndVisitRecord(node, returnObj);
		}

		public static string GetFieldValueInvariantCulture(this IField field)
		{
            CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;
			try
			{
				// Formatting inside GetFieldValue and ToString ignores the user's locale, so 1.5
				// stays "1.5" rather than "1,5". The finally block restores the caller's culture
				// even on exceptions.
				Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
				var fieldValue = field.GetFieldValue();
				return fieldValue != null ? fieldValue.ToString() : null;
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = cultureInfo;
			}
		}
	}
}
