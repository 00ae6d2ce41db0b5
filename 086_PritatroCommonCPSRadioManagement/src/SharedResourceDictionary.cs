using System;
using System.Collections.Generic;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// This class is used for caching the resource dictionaries for runtime.
    /// </summary>
    public class SharedResourceDictionary : ResourceDictionary
    {
        /// <summary>
        /// Cache - stores all the loaded resource dictionaries throughout the application lifecycle to avoid reference of the same dictionary again.
        /// </summary>
        private static Dictionary<Uri, WeakReference> _sharedDictionaries = new Dictionary<Uri, WeakReference>();
        private Uri _sourceUri;

        /// <summary>
        /// Hides the base Source so every assignment goes through the cache. The getter returns the
        /// stored URI; when a live cached copy is merged instead, base.Source is never set on this
        /// instance.
        /// </summary>
        public new Uri Source
        {
            get
            {
                return this._sourceUri;
            }
            set
            {
                this._sourceUri = value;
                if (!_sharedDictionaries.ContainsKey(_sourceUri))
                {
                    AddToCache();
                }
                else
                {
                    WeakReference resourceDictionary = _sharedDictionaries[_sourceUri];
                    // A collected target falls through to AddToCache, which loads the URI again
                    // and replaces the cache entry with this instance.
                    if (null != resourceDictionary && resourceDictionary.IsAlive)
                    {
                        this.MergedDictionaries.Add((ResourceDictionary)resourceDictionary.Target);
                    }
                    else
                    {
                        AddToCache();
                    }
                }
            }
        }

        // Adds the cache entry for the resource dictionary or updates the existing one.
        private void AddToCache()
        {
            // Only the instance that actually loads the URI is cached, and only weakly, so the
            // cache alone does not keep it alive.
            base.Source = this._sourceUri;
            // Dictionary.Add throws on a duplicate key, so a dead entry must be removed first.
            if (_sharedDictionaries.ContainsKey(_sourceUri))
            {
                _sharedDictionaries.Remove(_sourceUri);
            }

            _sharedDictionaries.Add(_sourceUri, new WeakReference(this, false));
        }
    }
}
