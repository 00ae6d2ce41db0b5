/*
 * Common base for the persisted, serializable entities, carrying an identity Uuid and a Timestamp
 * that are both excluded from comparison, plus reflection-based copy and compare helpers.
 * SafeClone builds a fresh instance of the real entity type, unwrapping an Entity Framework proxy
 * through GetEntityType, and fills it with a shallow property copy. SetEntityValues copies only
 * scalar values onto an existing entity and keeps its Uuid. IsIdentical compares two entities
 * property by property, ignoring nested entities and collections. AreIdentical sorts two lists
 * with a caller-supplied function and then applies IsIdentical to them pair by pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel.DefineAttributes;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public abstract class IEntity : CloneableObj
    {
        /// <summary>
        /// Identity of the entity; CompareIgnore keeps it out of IsIdentical, and SetEntityValues
        /// restores it after copying.
        /// </summary>
        [DataMember]
        [CompareIgnore]
        public Guid Uuid { get; set; }
        [DataMember]
        [CompareIgnore]
        public byte[] Timestamp { get; set; }
        public bool IsUuidNullorEmpty()
        {
            return UuidOP.IsNullOrEmpty(Uuid);
        }
        /// <summary>
        /// Returns a shallow copy, so reference values such as nested entities, lists and the
        /// Timestamp array are shared with this object. With isNewUuid true the copy gets a new
        /// sequential Uuid; otherwise it keeps this one.
        /// </summary>
        public IEntity SafeClone(bool isNewUuid = true)
        {
            // GetEntityType is used so that a proxy instance yields a plain entity; the type needs
            // a public parameterless constructor.
            var copy = Activator.CreateInstance(GetEntityType()) as IEntity;
            CopyProperties(this, copy);
            if (isNewUuid && copy != null)
            {
                copy.Uuid = UuidOP.NewSequentialGuid();
            }
            return copy;
        }
        /// <summary>
        /// Overwrites this entity's scalar properties with same-named values from fromObject, which
        /// may be of another type. Properties that are missing or read-only on this type are
        /// skipped, and a property whose read or write throws is passed over while the rest
        /// continue.
        /// </summary>
        public void SetEntityValues(IEntity fromObject)
        {
            try
            {
                // Saved so that the Uuid copied from fromObject below is undone and this entity
                // keeps its identity.
                System.Guid guid = this.Uuid;
                var toObject = this;
                foreach (var fromPropertyInfo in fromObject.GetType().GetProperties())
                {
                    try
                    {
                        // Single nested entities, such as Job.JobContainer, are not copied.
                        if (fromPropertyInfo.PropertyType.IsSubclassOf(typeof(IEntity)))
                        {
                            continue;
                        }
                        // Generic types whose first argument is an entity, such as
                        // JobContainer.Jobs of List<Job>, are not copied either; a Guid? or int?
                        // passes, since its argument is a value type.
                        if (fromPropertyInfo.PropertyType.IsGenericType && fromPropertyInfo.PropertyType.GenericTypeArguments[0].IsSubclassOf(typeof(IEntity)))
                        {
                            continue;
                        }
                        if (fromPropertyInfo.CanRead)
                        {
                            var toPropertyInfo = toObject.GetType().GetProperty(fromPropertyInfo.Name);
                            if (toPropertyInfo != null && toPropertyInfo.CanWrite)
                            {
                                toPropertyInfo.SetValue(toObject, fromPropertyInfo.GetValue(fromObject, null), null);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                this.Uuid = guid;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Entity Framework dynamic proxy classes derive from the entity class, so their base type
        /// is returned; any other object's runtime type is returned unchanged.
        /// </summary>
        public Type GetEntityType()
        {
            Type rst;
            rst = this.GetType();
            if (rst.FullName.Contains("System.Data.Entity.DynamicProxies"))
            {
                rst = rst.BaseType;
            }
            return rst;
        }
        /// <summary>
        /// compare two list: only compare in the list's element original order, additional sorting is not included.
        /// </summary>
        public static bool AreIdentical<T>(List<T> list1, List<T> list2, Func<List<T>, List<T>> sortFunc) where T : IEntity
        {
            // Two lists that are each null or empty count as identical.
            if ((list1 == null || list1.Count == 0) && (list2 == null || list2.Count == 0))
                return true;
            // A null list against a non-empty one compares a null count with a number, so, for
            // example, null against two elements returns false here.
            if (list1?.Count != list2?.Count)
                return false;
            // sortFunc must return lists of the same length, since elements are paired by index.
            List<T> list1Sorted = sortFunc(list1);
            List<T> list2Sorted = sortFunc(list2);
            for (int i = 0; i < list1Sorted.Count; i++)
            {
                T t1 = list1Sorted[i];
                T t2 = list2Sorted[i];
                // Elements match when all compared fields are equal.
                if (!t1.IsIdentical<T>(t2))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// True only when both objects are T and every public property of T without CompareIgnore
        /// matches; values are read through each object's runtime type by property name.
        /// </summary>
        public bool IsIdentical<T>(object objToCompare) where T : IEntity
        {
            if (!(objToCompare is T) || !(this is T))
                return false;
            try
            {
                foreach (var property in typeof(T).GetProperties())
                {
                    if (property.GetCustomAttribute<CompareIgnoreAttribute>() == null)
                    {
                        var thisValue = this.GetType().GetProperty(property.Name).GetValue(this);
                        var otherValue = objToCompare.GetType().GetProperty(property.Name).GetValue(objToCompare);
                        // Handle Array
                        if (thisValue is Array thisArray && otherValue is Array otherArray)
                        {
                            // Arrays such as byte[] are compared element by element, so {1, 2}
                            // equals a distinct {1, 2}.
                            if (thisArray.Cast<object>().SequenceEqual(otherArray.Cast<object>()))
                                continue;
                            else
                                return false;
                        }
                        // List and SubEntity: don't compare, this is just a followup data, doesn't impact Identical.
                        if (thisValue is System.Collections.ICollection || otherValue is System.Collections.ICollection
                            || thisValue is IEntity || otherValue is IEntity)
                            continue;
                        // Exactly one null side means a mismatch, while two nulls pass. A property
                        // where one side is an array and the other is null has already been
                        // skipped by the ICollection check above.
                        if (thisValue == null ^ otherValue == null)
                            return false;
                        if (thisValue != null && !thisValue.Equals(otherValue))
                            return false;
                    }
                }
                return true;
            }
            catch (NullReferenceException) { }
            // Reached when a NullReferenceException ends the loop, for example when GetProperty
            // returns null for a runtime type.
            return false;
        }
        /// <summary>
        /// Copies every readable public property onto a writable property of the same name,
        /// including nested entities and collections, by assigning the same references; a failure
        /// on one property is ignored.
        /// </summary>
        private static void CopyProperties(object fromObject, object toObject)
        {
            try
            {
                foreach (var fromPropertyInfo in fromObject.GetType().GetProperties())
                {
                    try
                    {
                        if (fromPropertyInfo.CanRead)
                        {
                            var toPropertyInfo = toObject.GetType().GetProperty(fromPropertyInfo.Name);
                            if (toPropertyInfo != null && toPropertyInfo.CanWrite)
                            {
                                toPropertyInfo.SetValue(toObject, fromPropertyInfo.GetValue(fromObject, null), null);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }
    }
}
