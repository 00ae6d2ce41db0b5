/*
 * Presents a provider SQLite parameter collection through IDataParameterCollection while
 * exchanging this library's SQLiteParameter wrappers. Members that take an object unwrap a wrapper
 * to its provider parameter before delegating. Members that return parameters convert each
 * provider parameter to a fresh wrapper. Because wrappers are recreated on every read, matching in
 * Contains, IndexOf and Remove works on the shared provider object and not on the wrapper
 * reference. The wrapped field is set only by the conversion from the provider type, and every
 * member dereferences it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Pritatro.Data.SQLite
{
    public sealed class SQLiteParameterCollection : System.Data.IDataParameterCollection
    {
        internal System.Data.SQLite.SQLiteParameterCollection wrapped;

        public static implicit operator System.Data.SQLite.SQLiteParameterCollection(SQLiteParameterCollection collection) => collection.wrapped;

        public static implicit operator SQLiteParameterCollection(System.Data.SQLite.SQLiteParameterCollection collection) => new SQLiteParameterCollection()
        {
            wrapped = collection
        };

        public int Count => wrapped.Count;

        public object SyncRoot => wrapped.SyncRoot;

        /// <summary>
        /// Each get returns a new wrapper, so two reads of one index give different objects over
        /// the same provider parameter. The setter unwraps, and a null value throws
        /// NullReferenceException in the conversion.
        /// </summary>
        public SQLiteParameter this[int index]
        {
            get
            {
                return (SQLiteParameter)this.wrapped[index];
            }

            set
            {
                this.wrapped[index] = (System.Data.SQLite.SQLiteParameter)value;
            }
        }

        public SQLiteParameter this[string parameterName]
        {
            get
            {
                return (SQLiteParameter)this.wrapped[parameterName];
            }

            set
            {
                this.wrapped[parameterName] = (System.Data.SQLite.SQLiteParameter)value;
            }
        }

        public bool IsReadOnly => ((IList)this.wrapped).IsReadOnly;

        public bool IsFixedSize => ((IList)this.wrapped).IsFixedSize;

        public bool IsSynchronized => ((ICollection)this.wrapped).IsSynchronized;

        /// <summary>
        /// The untyped indexers pass values to and from the provider unchanged. They return
        /// provider parameters, and a wrapper assigned through them is not unwrapped.
        /// </summary>
        object IList.this[int index]
        {
            get
            {
                return ((IList)this.wrapped)[index];
            }

            set
            {
                ((IList)this.wrapped)[index] = value;
            }
        }

        object IDataParameterCollection.this[string parameterName]
        {
            get
            {
                return ((IDataParameterCollection)this.wrapped)[parameterName];
            }

            set
            {
                ((IDataParameterCollection)this.wrapped)[parameterName] = value;
            }
        }

        /// <summary>
        /// Returns the provider's index for the new entry. A wrapper is unwrapped and anything else
        /// is passed on as given.
        /// </summary>
        public int Add(object value)
        {
            if (value is SQLiteParameter)
                return this.wrapped.Add(((SQLiteParameter)value).wrapped);
            return this.wrapped.Add(value);
        }

        public SQLiteParameter Add(string parameterName, DbType parameterType)
        {
            return (SQLiteParameter)this.wrapped.Add(parameterName, parameterType);
        }

        /// <summary>
        /// Adds a parameter of that name holding the value.
        /// </summary>
        public SQLiteParameter AddWithValue(string parameterName, object value)
        {
            return (SQLiteParameter)this.wrapped.AddWithValue(parameterName, value);
        }

        public void AddRange(Array values)
        {
            // Every element must be a SQLiteParameter. Any other type throws InvalidCastException
            // and a null throws NullReferenceException, and the elements before the failing one
            // stay added.
            foreach (var value in values)
            {
                this.wrapped.Add(((SQLiteParameter)value).wrapped);
            }
        }

        public void Clear()
        {
            this.wrapped.Clear();
        }

        public bool Contains(object value)
        {
            // Testing the provider parameter lets a wrapper obtained from an indexer read match,
            // even though each read returns a new object.
            if (value is SQLiteParameter)
                return this.wrapped.Contains(((SQLiteParameter)value).wrapped);
            return this.wrapped.Contains(value);
        }

        public bool Contains(string parameterName)
        {
            return ((IDataParameterCollection)this.wrapped).Contains(parameterName);
        }

        public int IndexOf(string parameterName)
        {
            return ((IDataParameterCollection)this.wrapped).IndexOf(parameterName);
        }

        public void RemoveAt(string parameterName)
        {
            ((IDataParameterCollection)this.wrapped).RemoveAt(parameterName);
        }

        public int IndexOf(object value)
        {
            if (value is SQLiteParameter)
                return ((IList)this.wrapped).IndexOf(((SQLiteParameter)value).wrapped);
            return ((IList)this.wrapped).IndexOf(value);
        }

        public void Insert(int index, object value)
        {
            if (value is SQLiteParameter)
                ((IList)this.wrapped).Insert(index, ((SQLiteParameter)value).wrapped);
            else
                ((IList)this.wrapped).Insert(index, value);
        }

        public void Remove(object value)
        {
            if (value is SQLiteParameter)
                ((IList)this.wrapped).Remove(((SQLiteParameter)value).wrapped);
            else
                ((IList)this.wrapped).Remove(value);
        }

        public void RemoveAt(int index)
        {
            ((IList)this.wrapped).RemoveAt(index);
        }

        public void CopyTo(Array array, int index)
        {
            // Takes a snapshot of the provider parameters, then writes a wrapper for each at index
            // plus its position. Three parameters copied at index 2 fill array[2] to array[4]. An
            // array that is too short throws from SetValue after the earlier slots are written.
            var providerParameters = new System.Data.SQLite.SQLiteParameter[this.wrapped.Count];

            ((ICollection)this.wrapped).CopyTo(providerParameters, 0);

            for (var i = 0; i < providerParameters.Length; i++)
            {
                array.SetValue((SQLiteParameter)providerParameters[i], index + i);
            }
        }

        /// <summary>
        /// Converts each provider parameter to a new wrapper, as the typed indexers and CopyTo do.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            // Lazy: wrappers are made one at a time as the caller advances, each a new object over
            // the current provider parameter.
            foreach (System.Data.SQLite.SQLiteParameter parameter in this.wrapped)
                yield return (SQLiteParameter)parameter;
        }
    }
}
