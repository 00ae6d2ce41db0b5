/*
 * Holds a pool entry's display name. The name starts as the record UUID of the node the entry is
 * built from, and renaming raises a change notification when the model is not loading.
 */
using System.Diagnostics.CodeAnalysis;
using BL.Core.Interface;

/// <summary>
/// Radio Management UIModels Namespace
/// Reponsible for creating classes that constitute UIModels
/// </summary>
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class PoolItem : UIModelBase
    {
        private string _name;

        /// <summary>
        /// The node must also be an IRecord; otherwise the as-cast yields null and reading UUID
        /// throws a NullReferenceException.
        /// </summary>
        public PoolItem(INode node)
        {
            _name = (node as IRecord).UUID;
        }

        public string Name
        {
            get 
            { 
                return _name; 
            }
            set
            {
                if (value != _name)
                {
                    _name = value;

                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Name");
                    }
                }
            }
        }
    }
}
