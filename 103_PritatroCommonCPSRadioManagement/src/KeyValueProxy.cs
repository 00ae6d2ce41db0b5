using System;
using Pritatro.CommonCPS.RadioManagement.UIModels.Key;
using Pritatro.CommonCPS.Server.EntityModel;
using CommonUtility.Key;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// This class defines all the properties and methods for key with key value.
    /// </summary>
    public abstract class KeyValueProxy : KeyBase, IKeyValueObfuscation
    {
        public KeyValueProxy(Server.EntityModel.MatrixKey key) : base(key)
        {
			Obfuscator = new KeyValueObfuscatorUtility();
            _keyValueMask = Obfuscator.InitKeyValueMask(key);
        }

        /// <summary>
        /// Builds a proxy over new raw data while carrying alias, IDs, timestamp and reference
        /// counts over from an existing proxy; the mask is seeded from that existing proxy, not
        /// from the raw data.
        /// </summary>
        public KeyValueProxy(MatrixKey rawData, KeyValueProxy key) : base(rawData)
        {
            Alias = key.Alias;
            KeyID = key.KeyID;
            MatrixKeyUuid = key.MatrixKeyUuid;
            Timestamp = key.Timestamp;
            ConfigReferenceCount = key.ConfigReferenceCount;
            TemplateReferenceCount = key.TemplateReferenceCount;
            ReferenceCount = key.ReferenceCount;

            Obfuscator = new KeyValueObfuscatorUtility();
            _keyValueMask = Obfuscator.InitKeyValueMask(key);
        }

        /// <summary>
        /// Implement this function to set original key value.
        /// </summary>
        protected abstract void SetKeyValueStr(string keyValue);

        /// <summary>
        /// Implement this function to get original key value.
        /// </summary>
        protected abstract string GetKeyValueStr();

        /// <summary>
        /// Binding property for the key value
        /// </summary>
        public string KeyValue
        {
            set
            {
                this.SetKeyValueStr(value);
            }
            get
            {
                return this.GetKeyValueStr();
            }
        }

        public string KeyValueError { get; set; }
        public bool IsKeyValueEditable { get; set; }

        public bool IsKeyValueOrMaskValid
        {
            get
            {
                // The utility alone decides validity, from the current error text and mask.
                return Obfuscator.CanEditKeyValueValidator(this.KeyValueError, KeyValueMask);
            }
        }

        public IKeyValueObfuscatorUtility Obfuscator { private set; get; }

        private string _keyValueMask;

        public string KeyValueMask
        {
            get
            {
                return this._keyValueMask;
            }

            set
            {
                // The utility decides whether and how the mask changes; the field is updated only
                // through the SetKeyValueMask callback.
                Obfuscator.SetKeyValueMask(this, value, this.SetKeyValueMask);
            }
        }

        private string SetKeyValueMask(string value)
        {
            return this._keyValueMask = GetMaskedValue(value);
        }

        protected virtual string GetMaskedValue(string value)
        {
            // The base form is upper case under the current culture, e.g. ab12 becomes AB12;
            // overrides may store another form.
            return value.ToUpper();
        }

        public string VerifyKeyValueAndMask()
        {
            // Validation is skipped, returning empty, when the value is empty but a mask is
            // present; otherwise a failed Validate yields Error.
            if (!string.IsNullOrEmpty(this.KeyValue) || string.IsNullOrEmpty(this.KeyValueMask))
            {
                if (!this.Validate(KeyValueError))
                {
                    return Error;
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return string.Empty;
            }
        }

        void IKeyValueObfuscation.RaisePropertyChanged(string propertyName)
        {
            // Whatever name the utility passes, only the KeyValueMask change is raised.
            RaisePropertyChanged("KeyValueMask");
        }
    }
}
