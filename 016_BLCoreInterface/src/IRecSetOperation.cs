namespace BL.Core.Interface
{
    /// <summary>
    /// A record set taken for its operations that add, copy, move and delete records (IRecSet
    /// declares them).
    /// </summary>
    public interface IRecSetOperation : IRecSet
    {
    }
}
