/*
 * Holds a typed field value in one of three states: a real value, the NotExist marker or the
 * NullValue marker, kept as two flags beside InternalValue. The CPValue setter converts incoming
 * values to T, with special handling for long and ulong fields, while the getter turns the flags
 * back into markers. MakeCopy and AssignToDefault both go through that setter, and Document is
 * found through the parent chain.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.CPValue;
using BL.Compile.Interface.CPVisitor;
using BL.Compile.Definitions.Interface;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;

namespace BL.Compile.Definitions.CPElement
{
    public class CPField<T> : AbstractCPElement, ICPField, ICPField_Internal
    {
        /// <summary>
        /// Set only by AssignValue, so a value written straight to CPValue leaves IsInited false.
        /// </summary>
        protected bool isInit = false;
        protected bool notExistInCPImage = false;
        protected bool valueIsEqualNull = false;

        protected T InternalValue { get; set; }

        public object BLValue { get; set; }

        public string BLPath { get; set; }

        public virtual object CPValue
        {
            get
            {
                // NotExist takes priority over NullValue; otherwise the stored value is returned
                // boxed.
                if (this.notExistInCPImage)
                {
                    return BL.Compile.Interface.CPValue.CPValue.NotExist;
                }
                return this.valueIsEqualNull ? null : this.InternalValue;
            }
            set
            {
                // Both flags are cleared first, so each assignment replaces the previous state; a
                // plain null only clears them and keeps the earlier InternalValue.
                this.notExistInCPImage = false;
                this.valueIsEqualNull = false;
                if (value != null)
                {
                    // The markers are recognized by reference, so only the shared instances count.
                    if (value == BL.Compile.Interface.CPValue.CPValue.NotExist)
                    {
                        this.notExistInCPImage = true;
                        return;
                    }

                    if (value == BL.Compile.Interface.CPValue.CPValue.NullValue)
                    {
                        this.valueIsEqualNull = true;
                        return;
                    }

                    // For long fields a bool becomes 1 or 0, and a ReferenceValue is ignored,
                    // leaving InternalValue as it was.
                    if (typeof(T) == typeof(Int64))
                    {
                        Int64 data = 0;
                        if (Type.GetTypeCode(value.GetType()) == TypeCode.Boolean)
                        {
                            if (((bool)value))
                            {
                                this.InternalValue = (T)(object)Convert.ToInt64("1", CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                this.InternalValue = (T)(object)Convert.ToInt64("0", CultureInfo.InvariantCulture);
                            }
                        }
                        else if (!(value is ReferenceValue))
                        {
                            // Other values are formatted with the invariant culture and parsed
                            // back; for example, 12.0 becomes "12" and parses, while 12.5 becomes
                            // "12.5" and throws InvalidCastException.
                            string content = Convert.ToString(value, CultureInfo.InvariantCulture);
                            if (!Int64.TryParse(content, out data))
                            {
                                throw new InvalidCastException(string.Format(CultureInfo.InvariantCulture, "invalid long value. {0}", content));
                            }
                            this.InternalValue = (T)(object)data;
                        }
                    }
                    else if (typeof(T) == typeof(UInt64))
                    {
                        if (Type.GetTypeCode(value.GetType()) == TypeCode.Boolean)
                        {
                            if (((bool)value))
                            {
                                this.InternalValue = (T)(object)Convert.ToUInt64("1", CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                this.InternalValue = (T)(object)Convert.ToUInt64("0", CultureInfo.InvariantCulture);
                            }
                        }
                        else if (!(value is ReferenceValue))
                        {
                            UInt64 data;
                            string content = Convert.ToString(value, CultureInfo.InvariantCulture);
                            // NumberStyles.Any allows thousands separators, so "1,000" parses as
                            // 1000; a negative number fails and throws.
                            if (!UInt64.TryParse(content, NumberStyles.Any, CultureInfo.InvariantCulture, out data))
                            {
                                throw new InvalidCastException(string.Format(CultureInfo.InvariantCulture, "Invalid ulong value: {0}", content));
                            }
                            this.InternalValue = (T)(object)data;
                        }
                    }
                    else
                    {
                        // When both the value and T are non-primitive types, the value is cast
                        // directly, which throws InvalidCastException if it is not a T.
                        if (Type.GetTypeCode(value.GetType()) == TypeCode.Object && Type.GetTypeCode(typeof(T)) == TypeCode.Object)
                        {
                            this.InternalValue = (T)value;
                        }
                        else
                        {
                            if (value is string)
                            {
                                // Strings and other primitives go through Convert.ChangeType with
                                // the invariant culture; for example, "true" or 1 becomes true for
                                // a bool field, and a value that cannot be converted throws.
                                this.InternalValue = (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                this.InternalValue = (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
                                Loger.Debug("CPField: [" + this.FieldName + "] Type: [" + typeof(T).FullName + "]");
                            }
                        }
                    }
                }
            }
        }

        public string FieldName
        {
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }

        public ICPDocument CPDocument { get; set; }

        public override ICPDocument Document
        {
            get
            {
                // Needs Parent to be set; the CPDocument property is separate and is assigned by
                // CPDocument.AddNewField.
                return this.Parent.Document;
            }
        }

        public override void Accept(CPAVisitor vt, object context)
        {
            vt.VisitField(this, context);
        }
        #region ICPField

        /// <summary>
        /// Creates an instance of the runtime type, which needs a public parameterless constructor,
        /// and copies name, layout and value. Passing NullValue keeps the null state, and NotExist
        /// carries over through the getter. Parent, IsInited, BLValue, BLPath and BLField are not
        /// copied.
        /// </summary>
        public virtual ICPField MakeCopy()
        {
            ICPField newField = Activator.CreateInstance(this.GetType()) as ICPField;
            newField.FieldName = this.Name;
            newField.Layout = this.Layout;
            newField.CPValue = this.valueIsEqualNull ? BL.Compile.Interface.CPValue.CPValue.NullValue : this.CPValue;

            return newField;
        }
        
        public IField BLField { get; set; }

        public bool IsInited { get { return this.isInit; } }

        public virtual void AssignToDefault()
        {
            // For a long field this stores 0, and for a bool field false.
            CPValue = default(T);
        }
        #endregion

        /// <summary>
        /// Marks the field as initialized, then assigns through the CPValue setter with all of its
        /// conversions.
        /// </summary>
        public void AssignValue(object value)
        {
            this.isInit = true;
            this.CPValue = value;
        }

        public void Pack() { }

        public void Unpack() { }
    }
}
