/*
 * Wraps a single settable I/O provider to pass along as an item's context.
 */
namespace BL.Compile.Interface.DataContract
{
    public class ItemContext
    {
        public IIOProvider IOProvider
        {
            get;
            set;
        }
    }
}
