/*
 * Wraps a System.Data.SQLite data adapter that fills DataTable and DataSet objects from queries
 * and writes DataSet changes back. As in the other wrappers, a static constructor calls
 * SQLiteDllLoader.Load, the provider adapter lives in wrapped, and each call runs inside
 * SQLiteDllLoader.PropagateSQLiteException. Each command property exists twice: the public ones
 * trade SQLiteCommand wrappers and unwrap on set, while the explicit IDbDataAdapter ones expose
 * and accept provider-level IDbCommand objects.
 */
using System;

namespace Pritatro.Data.SQLite {

	public sealed class SQLiteDataAdapter : IDisposable, System.Data.IDbDataAdapter, System.Data.IDataAdapter
	{
		internal System.Data.SQLite.SQLiteDataAdapter wrapped;
		
		public static implicit operator System.Data.SQLite.SQLiteDataAdapter(SQLiteDataAdapter parameter)
		{
			return parameter.wrapped;
		}
		
		/// <summary>
		/// The object initializer runs the parameterless constructor first, which creates a
		/// provider adapter that parameter then replaces.
		/// </summary>
		public static implicit operator SQLiteDataAdapter (System.Data.SQLite.SQLiteDataAdapter parameter)
		{
			return new SQLiteDataAdapter {
				wrapped = parameter
			};
		}
		
		static SQLiteDataAdapter()
		{
			SQLiteDllLoader.Load();
		}

		public SQLiteDataAdapter()
		{
			SQLiteDllLoader.PropagateSQLiteException(() => wrapped = new System.Data.SQLite.SQLiteDataAdapter());
		}

		/// <summary>
		/// The explicit cast uses SQLiteCommand's implicit operator and hands the provider the same
		/// command object the wrapper holds, so later changes made through cmd are seen by the
		/// adapter.
		/// </summary>
		public SQLiteDataAdapter(SQLiteCommand cmd)
		{
			SQLiteDllLoader.PropagateSQLiteException(() => wrapped = new System.Data.SQLite.SQLiteDataAdapter((System.Data.SQLite.SQLiteCommand)cmd));
		}

		public SQLiteDataAdapter(string commandText, SQLiteConnection connection)
		{
			SQLiteDllLoader.PropagateSQLiteException(() => wrapped = new System.Data.SQLite.SQLiteDataAdapter(commandText, (System.Data.SQLite.SQLiteConnection)connection));
		}

		/// <summary>
		/// Only a connection string is given here; the provider builds the connection itself, so no
		/// SQLiteConnection wrapper exists for it.
		/// </summary>
		public SQLiteDataAdapter(string commandText, string connectionString)
		{
			SQLiteDllLoader.PropagateSQLiteException(() => wrapped = new System.Data.SQLite.SQLiteDataAdapter(commandText, connectionString));
		}

		public SQLiteDataAdapter(string commandText, string connectionString, bool parseViaFramework)
		{
			SQLiteDllLoader.PropagateSQLiteException(() => wrapped = new System.Data.SQLite.SQLiteDataAdapter(commandText, connectionString, parseViaFramework));
		}

		/// <summary>
		/// Returns what the provider's Fill returns, the number of rows added or refreshed in
		/// dataTable.
		/// </summary>
		public int Fill(System.Data.DataTable dataTable)
		{
			return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.Fill(dataTable));
		}

		public void Dispose()
		{
			SQLiteDllLoader.PropagateSQLiteException(() => wrapped.Dispose());
		}

		public System.Data.DataTable[] FillSchema(System.Data.DataSet dataSet, System.Data.SchemaType schemaType)
		{
			return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.FillSchema(dataSet, schemaType));
		}

		public int Fill(System.Data.DataSet dataSet)
		{
			return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.Fill(dataSet));
		}

		public System.Data.IDataParameter[] GetFillParameters()
		{
			return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.GetFillParameters());
		}

		/// <summary>
		/// Returns the provider's count of rows changed while applying the DataSet's changes
		/// through the Insert, Update and Delete commands set below.
		/// </summary>
		public int Update(System.Data.DataSet dataSet)
		{
			return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.Update(dataSet));
		}

		/// <summary>
		/// Each read wraps the provider command in a new SQLiteCommand, so two reads return
		/// different wrapper objects over one provider command. Each write unwraps the given
		/// wrapper.
		/// </summary>
		public SQLiteCommand SelectCommand
		{
			get 
		{
				return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.SelectCommand);	
			}
			set 
			{
				SQLiteDllLoader.PropagateSQLiteException(() => wrapped.SelectCommand = value);
			}
		}

		public SQLiteCommand InsertCommand
		{
			get 
		{
				return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.InsertCommand);	
			}
			set 
			{
				SQLiteDllLoader.PropagateSQLiteException(() => wrapped.InsertCommand = value);
			}
		}

		public SQLiteCommand UpdateCommand
		{
			get 
		{
				return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.UpdateCommand);	
			}
			set 
			{
				SQLiteDllLoader.PropagateSQLiteException(() => wrapped.UpdateCommand = value);
			}
		}

		public SQLiteCommand DeleteCommand
		{
			get 
		{
				return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.DeleteCommand);	
			}
			set 
			{
				SQLiteDllLoader.PropagateSQLiteException(() => wrapped.DeleteCommand = value);
			}
		}

		#region Explicit interface implementation for System.Data.IDbDataAdapter

		/// <summary>
		/// These interface versions return the provider's commands directly and pass any assigned
		/// IDbCommand to the provider unchanged.
		/// </summary>
		System.Data.IDbCommand System.Data.IDbDataAdapter.SelectCommand
		{
			get
			{
   				return SQLiteDllLoader.PropagateSQLiteException(() => ((System.Data.IDbDataAdapter)wrapped).SelectCommand);
			}
	
			set
			{
    			SQLiteDllLoader.PropagateSQLiteException(() => ((System.Data.IDbDataAdapter)wrapped).SelectCommand = value);
			}
		}

		System.Data.IDbCommand System.Data.IDbDataAdapter.InsertCommand
		{
			get
			{
   				return SQLiteDllLoader.PropagateSQLiteException(() => ((System.Data.IDbDataAdapter)wrapped).InsertCommand);
			}
	
			set
			{
    			SQLiteDllLoader.PropagateSQLiteException(() => ((System.Data.IDbDataAdapter)wrapped).InsertCommand = value);
			}
		}

		System.Data.IDbCommand System.Data.IDbDataAdapter.UpdateCommand
		{
			get
			{
   				return SQLiteDllLoader.PropagateSQLiteException(() => ((System.Data.IDbDataAdapter)wrapped).UpdateCommand);
			}
	
			set
			{
    			SQLiteDllLoader.PropagateSQLiteException(() => ((System.Data.IDbDataAdapter)wrapped).UpdateCommand = value);
			}
		}

		System.Data.IDbCommand System.Data.IDbDataAdapter.DeleteCommand
		{
			get
			{
   				return SQLiteDllLoader.PropagateSQLiteException(() => ((System.Data.IDbDataAdapter)wrapped).DeleteCommand);
			}
	
			set
			{
    			SQLiteDllLoader.PropagateSQLiteException(() => ((System.Data.IDbDataAdapter)wrapped).DeleteCommand = value);
			}
		}
		
		#endregion

		/// <summary>
		/// These settings are forwarded to the provider and govern how Fill and Update match source
		/// tables and columns to the DataSet.
		/// </summary>
		public System.Data.MissingMappingAction MissingMappingAction
		{
			get 
		{
				return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.MissingMappingAction);	
			}
			set 
			{
				SQLiteDllLoader.PropagateSQLiteException(() => wrapped.MissingMappingAction = value);
			}
		}

		public System.Data.MissingSchemaAction MissingSchemaAction
		{
			get 
		{
				return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.MissingSchemaAction);	
			}
			set 
			{
				SQLiteDllLoader.PropagateSQLiteException(() => wrapped.MissingSchemaAction = value);
			}
		}

		/// <summary>
		/// Read through the provider's IDataAdapter view, so the collection returned is the
		/// provider adapter's own, and changes to it affect that adapter.
		/// </summary>
		public System.Data.ITableMappingCollection TableMappings
		{
			get 
		{
				return SQLiteDllLoader.PropagateSQLiteException(() => ((System.Data.IDataAdapter)wrapped).TableMappings);	
			}
		}
		
	}
}
