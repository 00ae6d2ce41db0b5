/*
 * Presents a System.Data.SQLite connection string builder as a dictionary and a type descriptor by
 * forwarding each member to the provider builder in wrapped. Only the constructor, DataSource and
 * ConnectionString run their calls through SQLiteDllLoader.PropagateSQLiteException. The
 * dictionary, collection and descriptor members call the provider directly. The static constructor
 * still calls SQLiteDllLoader.Load before any of them can run, and the implicit operators convert
 * between wrapper and provider builder as in SQLiteCommand.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace Pritatro.Data.SQLite {

	public class SQLiteConnectionStringBuilder : IDictionary, ICollection, IEnumerable, ICustomTypeDescriptor
	{
		internal System.Data.SQLite.SQLiteConnectionStringBuilder wrapped;
		
		public static implicit operator System.Data.SQLite.SQLiteConnectionStringBuilder(SQLiteConnectionStringBuilder parameter)
		{
			return parameter.wrapped;
		}
		
		public static implicit operator SQLiteConnectionStringBuilder (System.Data.SQLite.SQLiteConnectionStringBuilder parameter)
		{
			return new SQLiteConnectionStringBuilder {
				wrapped = parameter
			};
		}
		
		static SQLiteConnectionStringBuilder()
		{
			SQLiteDllLoader.Load();
		}

		public SQLiteConnectionStringBuilder()
		{
			SQLiteDllLoader.PropagateSQLiteException(() => wrapped = new System.Data.SQLite.SQLiteConnectionStringBuilder());
		}

		/// <summary>
		/// DataSource and ConnectionString are views of the same provider builder, so setting one
		/// changes what the other reads.
		/// </summary>
		public string DataSource
		{
			get 
		{
				return SQLiteDllLoader.PropagateSQLiteException(() => wrapped.DataSource);	
			}
			set 
			{
				SQLiteDllLoader.PropagateSQLiteException(() => wrapped.DataSource = value);
			}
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

		/// <summary>
		/// Keys and Values come straight from the provider builder, as do the counts and flags
		/// below, without going through PropagateSQLiteException.
		/// </summary>
		public ICollection Keys
		{
			get 
		{
				return wrapped.Keys;	
			}
		}

		public ICollection Values
		{
			get 
		{
				return wrapped.Values;	
			}
		}

		public bool IsReadOnly
		{
			get 
		{
				return wrapped.IsReadOnly;	
			}
		}

		public bool IsFixedSize
		{
			get 
		{
				return wrapped.IsFixedSize;	
			}
		}

		public int Count
		{
			get 
		{
				return wrapped.Count;	
			}
		}

		/// <summary>
		/// SyncRoot and IsSynchronized are reached through an ICollection cast on the provider
		/// builder.
		/// </summary>
		public object SyncRoot
		{
			get 
		{
				return ((ICollection)wrapped).SyncRoot;	
			}
		}

		public bool IsSynchronized
		{
			get 
		{
				return ((ICollection)wrapped).IsSynchronized;	
			}
		}

		#region Explicit interface implementation for IDictionary
		
		/// <summary>
		/// Reads and writes go through the provider's IDictionary indexer with an object key, so
		/// how keys are matched and stored is left to the provider.
		/// </summary>
		public object this [object key]
		{
			get
			{
   				return ((IDictionary)wrapped)[key];
			}
	
			set
			{
				((IDictionary)wrapped)[key] = value;
			}
		}
		
		#endregion

		/// <summary>
		/// Delegates to the provider builder's ToString rather than the default object text.
		/// </summary>
		public override string ToString()
		{
			return wrapped.ToString();
		}

		public bool Contains(object key)
		{
			return ((IDictionary)wrapped).Contains(key);
		}

		public void Add(object key, object value)
		{
			((IDictionary)wrapped).Add(key, value);
		}

		public void Clear()
		{
			wrapped.Clear();
		}

		/// <summary>
		/// The public version and the IEnumerable version both return the provider's dictionary
		/// enumerator, so both kinds of enumeration walk the same entries.
		/// </summary>
		public IDictionaryEnumerator GetEnumerator()
		{
			return ((IDictionary)wrapped).GetEnumerator();
		}

		public void Remove(object key)
		{
			((IDictionary)wrapped).Remove(key);
		}

		public void CopyTo(Array array, int index)
		{
			((ICollection)wrapped).CopyTo(array, index);
		}
	
		#region Explicit interface implementation for IEnumerable
		
		IEnumerator IEnumerable.GetEnumerator()
		{
   			return ((IDictionary)wrapped).GetEnumerator();
		}

    	#endregion	

		#region Explicit interface implementation for ICustomTypeDescriptor
		
		/// <summary>
		/// The provider builder answers these descriptor calls, so tools that inspect this object
		/// through ICustomTypeDescriptor see the provider's attributes, properties and events.
		/// </summary>
		public AttributeCollection GetAttributes()
		{
			return ((ICustomTypeDescriptor)wrapped).GetAttributes();
		}

		public string GetClassName()
		{
			return ((ICustomTypeDescriptor)wrapped).GetClassName();
		}

		public string GetComponentName()
		{
			return ((ICustomTypeDescriptor)wrapped).GetComponentName();
		}

		public TypeConverter GetConverter()
		{
			return ((ICustomTypeDescriptor)wrapped).GetConverter();
		}

		public EventDescriptor GetDefaultEvent()
		{
			return ((ICustomTypeDescriptor)wrapped).GetDefaultEvent();
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return ((ICustomTypeDescriptor)wrapped).GetDefaultProperty();
		}

		public object GetEditor(Type editorBaseType)
		{
			return ((ICustomTypeDescriptor)wrapped).GetEditor(editorBaseType);
		}

		public EventDescriptorCollection GetEvents()
		{
			return ((ICustomTypeDescriptor)wrapped).GetEvents();
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return ((ICustomTypeDescriptor)wrapped).GetEvents(attributes);
		}

		public PropertyDescriptorCollection GetProperties()
		{
			return ((ICustomTypeDescriptor)wrapped).GetProperties();
		}

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			return ((ICustomTypeDescriptor)wrapped).GetProperties(attributes);
		}

		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return ((ICustomTypeDescriptor)wrapped).GetPropertyOwner(pd);
		}
		
		#endregion
	}
}
