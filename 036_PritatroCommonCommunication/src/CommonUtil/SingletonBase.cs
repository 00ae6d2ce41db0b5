/*
 * Lazily creates one shared T per closed generic type on the first Instance call, and locks during
 * creation so concurrent first calls still get a single instance.
 */
namespace Pritatro.Common.Communication.CommonUtil
{
    public class SingletonBase<T> where T : class, new()
    {
        private static readonly object locker = new object();

        private static T _singleton;

        public static T Instance()
        {
            lock (locker)
            {
                if (_singleton == null)
                {
                    _singleton = new T();
                }
            }
            return _singleton;
        }
    }
}
