/*
 * Item type for list headers. ListletType is null at construction and is assigned from inside the
 * assembly to pair the header type with its listlet type.
 */
namespace BL.Compile.Core.Ish
{
    public class ListHeaderType : IshType
    {
        public ListHeaderType(string name, int value, bool singleInstance)
          : base(name, value, singleInstance)
        {
            this.ListletType = null;
        }

        public ListListletType ListletType { get; internal set; }
    }
}
