using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// warpper class for the real entity class
    /// </summary>
    /// <typeparam name="T">the entity class</typeparam>
    public abstract class EntityWrapper<T> : UIModelBase, ICopyable where T : ICloneable
    {
        /// <summary>
        /// The wrapper keeps the given entity itself, not a copy.
        /// </summary>
        public EntityWrapper(T entity)
        {
            Entity = entity;
        }

        protected T Entity
        {
            get;set;
        }

        /// <summary>
        /// get the entity data in the wrapper class
        /// </summary>
        /// <returns>return the entity data which is clone from the entity saved in wrapper</returns>
        public virtual T ToEntity()
        {
            // Callers get a clone, so changing the result never affects the wrapped entity.
            return (T)Entity.Clone();
        }


        /// <summary>
        /// implement the ICopyable interface
        /// </summary>
        /// <returns>A clone object of self</returns>
        public override object Clone()
        {
            // MemberwiseClone would share the entity, so it is replaced with its own clone, and
            // the event handlers are removed so that the copy does not notify the original's
            // listeners.
            EntityWrapper<T> cloneInstance = (EntityWrapper<T>)this.MemberwiseClone();
            cloneInstance.Entity = (T)this.Entity.Clone();
            cloneInstance.CleanEventHandler();
            return cloneInstance;
        }

        /// <summary>
        /// Copy all of the changeable data from the specified Entity to this Entity. This is 
        /// used following a Cancel event to undo the changes.
        /// </summary>
        /// <param name="source">typeInfo to be copied from</param>
        public virtual void CopyFrom(UIModelBase source)
        {
            // Differences are collected before copying; taken afterwards, there would be none left
            // to report.
            IList<string> differences = Utility.CheckObjectPublicPropertiesDifferent(source, this, "Validator");

            // Throws if source is not an EntityWrapper of the same T.
            EntityWrapper<T> wrapperSource = (EntityWrapper<T>)source;

            this.Entity = (T)wrapperSource.Entity.Clone();

            //stop validation temporarily
            IUIModelValidate tempValidator = this.Validator;
            // The validator is set aside so that the property setters do not validate values
            // halfway through the copy; it is restored afterwards.
            this.Validator = null;
            Utility.CopyObjectPublicProperties(source, this, "Validator");
            this.Validator = tempValidator;

            // Notifications are raised only for the properties that actually changed.
            foreach (string difference in differences)
            {
                RaisePropertyChanged(difference);
            }
        }

    }
}
