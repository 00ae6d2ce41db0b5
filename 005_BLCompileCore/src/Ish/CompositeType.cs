/*
 * Marks an item type as composite, and IshType.CompareTo sorts composite types ahead of list
 * types.
 */
namespace BL.Compile.Core.Ish
{
    public class CompositeType : IshType
    {
        public CompositeType(string name, int value, bool singleInstance)
          : base(name, value, singleInstance)
        {
        }
    }
}
