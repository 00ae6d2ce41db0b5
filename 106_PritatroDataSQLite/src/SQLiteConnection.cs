/*
 * Wraps a System.Data.SQLite connection the same way SQLiteCommand wraps a command. A static
 * constructor calls SQLiteDllLoader.Load, the provider object in wrapped receives every call, and
 * almost every call runs inside SQLiteDllLoader.PropagateSQLiteException. The typed CreateCommand
 * returns SQLiteCommand wrappers, while the IDbConnection version and both BeginTransaction
 * overloads return provider objects.
 */
using System;

namespace Pritatro.Data.SQLite
{

	public class SQLiteConnection : IDisposable, System.Data.IDbConnection
	{
		internal System.Data.SQLite.SQLiteConnection wrapped;
		
		public static implicit operator System.Data.SQLite.SQLiteConnection(SQLiteConnection parameter)
		{
			return parameter.wrapped;
		}
		
		public static implicit operator SQLiteConnection (System.Data.SQLite.SQLiteConnection parameter)
		{
			return new SQLiteConnection {
				wrapped = parameter
			};
		}
		
		static SQLiteConnection()
		{
			SQLiteDllLoader.Load();
		}

		public SQLiteConnection()
		{
			SQLiteDllLoader.PropagateSQLiteException(() => wrapped = new System.Data.SQLite.SQLiteConnection());
		}

		public SQLiteConnection(string connectionString)
		{
			SQLiteDllLoader.PropagateSQLiteException(() => wrapped = new System.Data.SQLite.SQLiteConnection(connectionString));
		}

		/// <summary>
		/// Passes the provider object held by connection to the provider's copying constructor.
		/// </summary>
		public SQLiteConnection(SQLiteConnection connection)
		{
			SQLiteDllLoader.PropagateSQLiteException(() => wrapped = new System.Data.SQLite.SQLiteConnection((System.Data.SQLite.SQLiteConnection)connection));
		}

		public SQLiteConnection(string connectionString, bool parseViaFramework)
		{
			SQLiteDllLoader.PropagateSQLiteException(() => wrapped = new System.Data.SQLite.SQLiteConnection(connectionString, parseViaFramework));
		}

		/// <summary>
		/// On return, that type's implicit operator turns the provider command into a new
		/// SQLiteCommand.
		/// </summary>
		public SQLiteCommand CreateCommand()
		{
			return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.CreateCommand());
		}

		public System.Data.IDbTransaction BeginTransaction()
		{
			return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.BeginTransaction());
		}

		public string ConnectionString
		{
			get 
		{
				return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.ConnectionString);	
			}
			set 
			{
				SQLiteDllLoader.PropagateSQLiteException(() => wrapped.ConnectionString = value);
			}
		}

		public int ConnectionTimeout
		{
			get 
		{
				return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.ConnectionTimeout);	
			}
		}

		public string Database
		{
			get 
		{
				return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.Database);	
			}
		}

		public System.Data.ConnectionState State
		{
			get 
		{
				return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.State);	
			}
		}

		/// <summary>
		/// Unlike the other members, this call skips PropagateSQLiteException. The static
		/// constructor still runs Load first, because a static member is being used.
		/// </summary>
		public static void CreateFile(string databaseFileName)
		{
			System.Data.SQLite.SQLiteConnection.CreateFile(databaseFileName);
		}

		public void Open()
		{
			SQLiteDllLoader.PropagateSQLiteException(() => wrapped.Open());
		}

		public void Close()
		{
			SQLiteDllLoader.PropagateSQLiteException(() => wrapped.Close());
		}

		/// <summary>
		/// Disposes the provider object, which affects every wrapper converted from that same
		/// object.
		/// </summary>
		public void Dispose()
		{
			SQLiteDllLoader.PropagateSQLiteException(() => wrapped.Dispose());
		}

		#region Explicit interface implementation for System.Data.IDbConnection

		public System.Data.IDbTransaction BeginTransaction(System.Data.IsolationLevel il)
		{
			return SQLiteDllLoader.PropagateSQLiteException(() => ((System.Data.IDbConnection)wrapped).BeginTransaction(il));
		}

		public void ChangeDatabase(string databaseName)
		{
			SQLiteDllLoader.PropagateSQLiteException(() => wrapped.ChangeDatabase(databaseName));
		}

		/// <summary>
		/// Returns the provider's command unwrapped, unlike the public CreateCommand above.
		/// </summary>
		System.Data.IDbCommand System.Data.IDbConnection.CreateCommand()
		{
			return SQLiteDllLoader.PropagateSQLiteException(() => ((System.Data.IDbConnection)wrapped).CreateCommand());
		}
		
		#endregion
	}
}
