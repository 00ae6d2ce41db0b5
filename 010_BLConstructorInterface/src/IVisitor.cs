/*
 * Callbacks driven by Extension.Accept. For a Record it calls BeginVisitRecord, VisitRecord, the
 * children and then EndVisitRecord. A null return from a Visit method stops descent into that
 * node's children; a non-null return becomes the children's context.
 */
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Constructor.Interface
{
	//----------------------------------------------------------------------------
	/// <summary>
	/// Base interface for VEs
	/// </summary>
	//----------------------------------------------------------------------------
	public interface IVisitor
	{
		object VisitSRecSet(DBNode node, object context);

		object VisitRecSet(DBNode node, object context);

		void BeginVisitRecord(DBNode node, object context);

		object VisitRecord(DBNode node, object context);

		void EndVisitRecord(DBNode node, object context);

		object VisitField(DBNode node, object context);
	}
}
