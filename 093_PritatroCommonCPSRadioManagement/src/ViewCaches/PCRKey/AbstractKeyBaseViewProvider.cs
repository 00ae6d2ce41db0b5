using System.Collections.Generic;
using System.Diagnostics;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.ViewCaches.PCRKey
{
    /// <summary>
    /// Supplies pages of keys of one type: a subclass says how a page is listed and how each key
    /// becomes a UI model; the total is the count of keys of that type.
    /// </summary>
    public abstract class AbstractKeyBaseViewProvider<T> : IItemsProvider<T> where T : KeyBase
    {
        private readonly MatrixKeyType _keyType;

        protected AbstractKeyBaseViewProvider(MatrixKeyType keyType)
        {
            _keyType = keyType;
        }

        public abstract IList<MatrixKey> ListKeys(MatrixKeyType keyType, int startIndex, int count);

        public abstract KeyBase TransformToUiModel(MatrixKey rawData, bool setValidator = true);

        public IList<T> FetchRange(int startIndex, int length, out int milliseconds)
        {
            var stopwatch = Stopwatch.StartNew();
            var keys = new List<T>();
            foreach (MatrixKey rawData in ListKeys(_keyType, startIndex, length))
            {
                // The cache attaches the validator itself through SetValidator.
                keys.Add((T)TransformToUiModel(rawData, false));
            }
            stopwatch.Stop();
            milliseconds = (int)stopwatch.ElapsedMilliseconds;
            return keys;
        }

        public int GetTotalCount()
        {
            return ServerAccessor.GetInstance().GetMatrixKeysCount(_keyType);
        }

        public void SetValidator(T item)
        {
            UiModelValidatorFactory.SetValidator(item);
        }
    }
}
