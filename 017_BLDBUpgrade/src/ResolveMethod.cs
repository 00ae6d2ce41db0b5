/*
 * Wraps one static resolver method together with the sets that its NewSetAttribute entries,
 * inherited ones included, mark as sets it may create.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BL.DBUpgrade
{
    class ResolveMethod
    {
        private readonly MethodInfo resolve;
        public List<string> NewSets { get; private set; }
        public bool HasNewSet
        {
            get
            {
                return this.NewSets.Any();
            }
        }

        public ResolveMethod(MethodInfo methodInfo)
        {
            this.resolve = methodInfo;
            this.NewSets = new List<string>();
            foreach (NewSetAttribute newSetAttribute in methodInfo.GetCustomAttributes(typeof(NewSetAttribute), true))
            {
                this.NewSets.Add(newSetAttribute.Set);
            }
        }

        /// <summary>
        /// Sets the context's allowed new sets to this method's list before invoking it with a null
        /// target, since the method is static; exceptions it throws arrive wrapped in
        /// TargetInvocationException.
        /// </summary>
        public void Run(ResolverConext context)
        {
            context.NewSetsCanCreate = this.NewSets;
            resolve.Invoke(null, new object[] { context });
        }

    }
}
