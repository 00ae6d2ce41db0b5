using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Radio Specification Extentions
    /// </summary>
    [Serializable]
    public class RSExtentions : IDisposable
    {

        /// <summary>
        /// Minimum options of the RS
        /// </summary>
        [DataMember]
        public OptionsCollection MinimumOptions
        {
            get;
            set;
        }

        /// <summary>
        /// RS CP Version from the RS that was used to create current RS Data
        /// RS could be updated with datamodel update
        /// </summary>
        [DataMember]
        public string OriginalCPVersion
        {
            get;
            set;
        }


        /// <summary>
        /// check if this radio is needed to be serialized
        /// </summary>
        public bool IsNeedSerialize
        {
            get
            {
                // A null options set means there is nothing to save, so this reports false.
                return (MinimumOptions != null && MinimumOptions.IsNeedToSerialize);
            }
        }

        #region IDisposable Support
        private bool disposedValue = false; // 要检测冗余调用

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Options are released only on an explicit Dispose call; on the finalizer path
                    // they may already have been finalized, so they are left alone.
                    MinimumOptions?.Dispose();
                }

                // Marked even from the finalizer path, so later Dispose calls do nothing.
                disposedValue = true;
            }
        }

        ~RSExtentions()
        {
            // 请勿更改此代码。将清理代码放入以上 Dispose(bool disposing) 中。
            Dispose(false);
        }

        // 添加此代码以正确实现可处置模式。
        public void Dispose()
        {
            // 请勿更改此代码。将清理代码放入以上 Dispose(bool disposing) 中。
            Dispose(true);
            // Cleanup is already done, so the finalizer need not run.
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}
