using System;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Constructor.Interface
{

	//----------------------------------------------------------------------------
	/// <summary>
	/// A visitor to tranverse DB node
	/// </summary>
	//----------------------------------------------------------------------------
	public class DBNodeVisitor : IVisitor, IDisposable
	{
		#region IVisitor memebers

		/// <summary>
		/// Every base visit returns null. Accept therefore stops at the node unless a derived
		/// visitor returns a non-null context for the children.
		/// </summary>
		public virtual object VisitSRecSet(DBNode node, object context) { return null; }

		public virtual object VisitRecSet(DBNode node, object context) { return null; }

		public virtual object VisitRecord(DBNode node, object context) { return null; }

		/// <summary>
		/// Accept and AcceptInternal both ignore what VisitField returns.
		/// </summary>
		public virtual object VisitField(DBNode node, object context) { return null; }

		#endregion 

		// BeginVisitRecord to call in parent accept only
		public void BeginVisitRecord(DBNode node, object context) { }

		// EndVisitRecord to call in parent accept only
		public void EndVisitRecord(DBNode node, object context) { }

		#region IDisposable Members

		// keep track of the dispose status
		private bool disposed;

		// implement IDisposable.
		// Do not make this method virtual. A derived class should not be able to override this method.
		public void Dispose()
		{
			// If cleanup throws, SuppressFinalize is not reached and the finalizer stays
			// registered.
			Dispose(true);
			
			// Take oneself off the finalization queue to prevent finalization code from executing a second time.
			GC.SuppressFinalize(this);
		}

		// Dispose(bool disposing) executes in two distinct scenarios.
		// If disposing equals true, the method has been called directly or indirectly by a user's code. 
		// Managed and unmanaged resources can be disposed.
		// If disposing equals false, the method has been called by the runtime from inside the finalizer and you should not reference other objects. 
		// Only unmanaged resources can be disposed.
		protected virtual void Dispose(bool disposing)
		{
			// Repeated Dispose calls return here and do nothing.
			if (disposed)
				return;

			// The base class releases nothing. It only records that disposal has happened.
			disposed = true;
		}

		// Use C# destructor syntax for finalization code.
		// This destructor will run only if the Dispose method does not get called.
		// It gives your base class the opportunity to finalize.
		// Do not provide destructors in types derived from this class.
		~DBNodeVisitor()
		{
			// Runs with disposing false, so an override must not touch other managed objects on
			// this path.
			Dispose(false);
		}

		#endregion
	}
}
