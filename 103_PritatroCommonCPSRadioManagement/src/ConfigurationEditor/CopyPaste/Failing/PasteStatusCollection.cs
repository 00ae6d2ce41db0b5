/*
 * Gathers paste and import failures as IFailType objects in a HashSet with a custom comparer.
 * Adding a failure that equals a stored one in type, Model and InvalidValue therefore has no
 * effect. Each public method named after a fail type builds that object and adds it through
 * MarkPasteFailed. The Clear methods remove entries by Model reference, some also by InvalidValue.
 * Enumeration yields entries in HashSet order, which is not guaranteed to be insertion order.
 */
using ResourceRepository = Pritatro.CommonCPS.ResourceRepository.Resources;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing.FailTypes;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.ImportExport.Failing.FailTypes;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing
{
   public class PasteStatusCollection : IEnumerable<IFailType>
   {
      private readonly HashSet<IFailType> _fails = new HashSet<IFailType>(new FailTypeComparer());
      IEnumerator IEnumerable.GetEnumerator()
      {
         return GetEnumerator();
      }

      public IEnumerator<IFailType> GetEnumerator()
      {
         return _fails.GetEnumerator();
      }

      public void SetAddingFailed(SetCategory parent, string setIdentifier)
      {
         MarkPasteFailed(new FailTypes.SetAddingFailed(parent, setIdentifier));
      }

      public void ImportSetAddingFailed(SetCategory parent, string messagePlaceHolder, string setIdentifier)
      {
         MarkPasteFailed(new ImportExport.Failing.FailTypes.ImportSetWarningMessage(parent, messagePlaceHolder, setIdentifier));
      }

      /// <summary>
      /// Matches any fail type whose Model is this category and whose InvalidValue equals setKey.
      /// This also covers an ImportSetWarningMessage, or a SetWarningMessage whose text happens to
      /// equal setKey.
      /// </summary>
      public void ClearSetAddingFailed(SetCategory parent, string setKey)
      {
         _fails.RemoveWhere(delegate(IFailType fail)
         {
            return ReferenceEquals(fail.Model, parent) && fail.InvalidValue == setKey;
         });
      }

      public void SetWarningMessage(SetCategory parent, string message)
      {
         MarkPasteFailed(new FailTypes.SetWarningMessage(parent, message));
      }

      public void SetCountMaxLimitReached(SetCategory setCategory)
      {
         MarkPasteFailed(new FailTypes.SetCountMaxLimitReached(setCategory));
      }

      /// <summary>
      /// Removes every failure whose Model is this category, of any type, not only max-limit
      /// entries. Example: a SetAddingFailed on the same category is removed too.
      /// </summary>
      public void ClearSetCountMaxLimitReached(SetCategory setCategory)
      {
         _fails.RemoveWhere(delegate(IFailType fail)
         {
            return ReferenceEquals(fail.Model, setCategory);
         });
      }

      public void SetCountMinLimitReached(Set set)
      {
         MarkPasteFailed(new FailTypes.SetCountMinLimitReached(set));
      }

      public void ClearSetCountMinLimitReached(Set set)
      {
         if (set == null)
         {
            throw new ArgumentNullException(nameof(set));
         }

         // The as-cast limits removal to SetCountMinLimitReached entries. Other types yield null,
         // which never matches the non-null set.
         _fails.RemoveWhere(delegate(IFailType fail)
         {
            return ReferenceEquals((fail as FailTypes.SetCountMinLimitReached)?.Model, set);
         });
      }

      public void FieldNotFound(Set set, string fieldName)
      {
         MarkPasteFailed(new FailTypes.FieldNotFound(set, fieldName));
      }

      public void ImportFieldNotFound(Set set, string fieldName)
      {
         MarkPasteFailed(new ImportExport.Failing.FailTypes.ImportFieldNotFound(set, fieldName));
      }

      public void InvalidXmlNodeName(Set set, string childNodeName)
      {
         MarkPasteFailed(new FailTypes.InvalidXmlNodeName(set, childNodeName));
      }

      public void InvalidFieldValue(FieldBase field, string invalidValue)
      {
         MarkPasteFailed(new FailTypes.InvalidFieldValue(field, invalidValue));
      }

      public void ImportInvalidFieldValue(FieldBase field, string messagePlaceholder, string invalidValue)
      {
         MarkPasteFailed(new ImportExport.Failing.FailTypes.ImportFieldWarningMessage(field, messagePlaceholder, invalidValue));
      }

      /// <summary>
      /// The default null matches only entries stored with a null InvalidValue. To clear an entry
      /// that has a value, pass that same value.
      /// </summary>
      public void ClearErrors(FieldBase field, string invalidValue = null)
      {
         if (field == null)
         {
            throw new ArgumentNullException(nameof(field));
         }

         _fails.RemoveWhere(delegate(IFailType fail)
         {
            return ReferenceEquals(fail.Model, field) && fail.InvalidValue == invalidValue;
         });
      }

      /// <summary>
      /// HashSet.Add ignores an entry the comparer considers already present, and the existing
      /// entry is kept.
      /// </summary>
      private void MarkPasteFailed(IFailType status)
      {
         _fails.Add(status);
      }

      private class FailTypeComparer : IEqualityComparer<IFailType>
      {
         public bool Equals(IFailType x, IFailType y)
         {
            // Removal in the Clear methods uses reference identity of Model, whereas this equality
            // uses Model.Equals.
            if (ReferenceEquals(x, y))
            {
               return true;
            }

            if (x == null || y == null)
            {
               return false;
            }

            // For duplicates to be found, models that are Equals must also share a type and ID,
            // because GetHashCode is built from those.
            return x.GetType() == y.GetType() && x.Model.Equals(y.Model) && x.InvalidValue == y.InvalidValue;
         }

         public int GetHashCode(IFailType obj)
         {
            // Example: a FieldNotFound on a model of type Set with ID 7 and value "Alias" hashes
            // the string "FieldNotFound.Set.7.Alias". A null InvalidValue leaves the last segment
            // empty.
            return $"{obj.GetType().Name}.{obj.Model.GetType().Name}.{obj.Model.ID}.{obj.InvalidValue}".GetHashCode();
         }
      }
   }
}
