/*
 * Wraps a System.Data.SQLite command so that callers work through this type while every call lands
 * on the provider object held in wrapped. The static constructor runs SQLiteDllLoader.Load before
 * any constructor, conversion operator or instance member. Nearly every member hands its provider
 * call as a delegate to SQLiteDllLoader.PropagateSQLiteException. Implicit operators convert
 * between wrapper and provider command in both directions, and the explicit IDbCommand members
 * return provider objects such as readers and parameters without wrapping them.
 */
using System;

namespace Pritatro.Data.SQLite {

	public class SQLiteCommand : IDisposable, System.Data.IDbCommand
	{
		/// <summary>
		/// The provider command that every member forwards to. Several wrappers made by the
		/// implicit operator below can share it, so disposing any one of them disposes it for all.
		/// </summary>
		internal System.Data.SQLite.SQLiteCommand wrapped;
		
		/// <summary>
		/// Unwraps without copying: the result is the same provider object held in wrapped.
		/// </summary>
		public static implicit operator System.Data.SQLite.SQLiteCommand(SQLiteCommand parameter)
		{
			return parameter.wrapped;
		}
		
		/// <summary>
		/// Each conversion builds a new wrapper, so converting one provider command twice gives two
		/// distinct wrappers over the same object. The object initializer runs the parameterless
		/// constructor first, which creates a provider command that parameter then replaces.
		/// </summary>
		public static implicit operator SQLiteCommand (System.Data.SQLite.SQLiteCommand parameter)
		{
			return new SQLiteCommand {
				wrapped = parameter
			};
		}
		
		/// <summary>
		/// Runs once, before the first instance is built or any static member is used, so Load
		/// comes before every provider call made through this type.
		/// </summary>
		static SQLiteCommand()
		{
			SQLiteDllLoader.Load();
		}

		public SQLiteCommand()
		{
			SQLiteDllLoader.PropagateSQLiteException(() => wrapped = new System.Data.SQLite.SQLiteCommand());
		}

		public SQLiteCommand(string commandText)
		{
			SQLiteDllLoader.PropagateSQLiteException(() => wrapped = new System.Data.SQLite.SQLiteCommand(commandText));
		}

		/// <summary>
		/// The wrapper connection reaches the provider constructor through SQLiteConnection's
		/// implicit conversion to the provider type.
		/// </summary>
		public SQLiteCommand(SQLiteConnection connection)
		{
			SQLiteDllLoader.PropagateSQLiteException(() => wrapped = new System.Data.SQLite.SQLiteCommand(connection));
		}

		public SQLiteCommand(string commandText, SQLiteConnection connection)
		{
			SQLiteDllLoader.PropagateSQLiteException(() => wrapped = new System.Data.SQLite.SQLiteCommand(commandText, connection));
		}

		/// <summary>
		/// The getter wraps the provider's connection in a new SQLiteConnection on each read, so
		/// two reads give different wrapper objects. The setter unwraps the given wrapper.
		/// </summary>
		public SQLiteConnection Connection
		{
			get 
		{
				return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.Connection);	
			}
			set 
			{
				SQLiteDllLoader.PropagateSQLiteException(() => wrapped.Connection = value);
			}
		}

		public string CommandText
		{
			get 
		{
				return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.CommandText);	
			}
			set 
			{
				SQLiteDllLoader.PropagateSQLiteException(() => wrapped.CommandText = value);
			}
		}

		public SQLiteParameterCollection Parameters
		{
			get 
		{
				return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.Parameters);	
			}
		}
		
		#region Explicit interface implementation for System.Data.IDbCommand
		
		/// <summary>
		/// Interface callers get the provider's own connection object, not a SQLiteConnection
		/// wrapper.
		/// </summary>
		System.Data.IDbConnection System.Data.IDbCommand.Connection
		{
			get
			{
   				return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.Connection);
			}
	
			set
			{
    			// A wrapper goes through the typed setter; any other IDbConnection uses the
    			// provider's interface setter.
    			var wrapperConnection = value as SQLiteConnection;
    			// A wrapper is not itself a provider connection, so the typed setter unwraps it
    			// before it reaches the provider.
    			if (wrapperConnection != null)
    			{
    				Connection = wrapperConnection;
    				return;
    			}
    			SQLiteDllLoader.PropagateSQLiteException(() => ((System.Data.IDbCommand)wrapped).Connection = value);
			}
		}

		/// <summary>
		/// Goes through the provider's IDbCommand view, so any IDbTransaction is passed on
		/// unchanged, and the getter returns the provider's transaction object.
		/// </summary>
		public System.Data.IDbTransaction Transaction
		{
			get
			{
   				return SQLiteDllLoader.PropagateSQLiteException(() => ((System.Data.IDbCommand)wrapped).Transaction);
			}
	
			set
			{
    			SQLiteDllLoader.PropagateSQLiteException(() => ((System.Data.IDbCommand)wrapped).Transaction = value);
			}
		}

		public int CommandTimeout
		{
			get
			{
   				return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.CommandTimeout);
			}
	
			set
			{
    			SQLiteDllLoader.PropagateSQLiteException(() => wrapped.CommandTimeout = value);
			}
		}

		public System.Data.CommandType CommandType
		{
			get
			{
   				return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.CommandType);
			}
	
			set
			{
    			SQLiteDllLoader.PropagateSQLiteException(() => wrapped.CommandType = value);
			}
		}

		System.Data.IDataParameterCollection System.Data.IDbCommand.Parameters
		{
			get
			{
   				return SQLiteDllLoader.PropagateSQLiteException(() => ((System.Data.IDbCommand)wrapped).Parameters);
			}
	
		}

		public System.Data.UpdateRowSource UpdatedRowSource
		{
			get
			{
   				return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.UpdatedRowSource);
			}
	
			set
			{
    			SQLiteDllLoader.PropagateSQLiteException(() => wrapped.UpdatedRowSource = value);
			}
		}

		public int ExecuteNonQuery()
		{
			return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.ExecuteNonQuery());
		}

		public void Dispose()
		{
			SQLiteDllLoader.PropagateSQLiteException(() => wrapped.Dispose());
		}

		public void Prepare()
		{
			SQLiteDllLoader.PropagateSQLiteException(() => wrapped.Prepare());
		}

		public void Cancel()
		{
			SQLiteDllLoader.PropagateSQLiteException(() => wrapped.Cancel());
		}
		
		public System.Data.IDbDataParameter CreateParameter()
		{
			return SQLiteDllLoader.PropagateSQLiteException(() => ((System.Data.IDbCommand)wrapped).CreateParameter());
		}
		
		/// <summary>
		/// Returns the provider's reader directly, and the overload below passes behavior on
		/// unchanged.
		/// </summary>
		public System.Data.IDataReader ExecuteReader()
		{
			return SQLiteDllLoader.PropagateSQLiteException(() => ((System.Data.IDbCommand)wrapped).ExecuteReader());
		}

		public System.Data.IDataReader ExecuteReader(System.Data.CommandBehavior behavior)
		{
			return SQLiteDllLoader.PropagateSQLiteException(() => ((System.Data.IDbCommand)wrapped).ExecuteReader(behavior));
		}

		public object ExecuteScalar()
		{
			return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.ExecuteScalar());
		}
		
		#endregion
	}
}
