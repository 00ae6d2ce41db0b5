namespace Pritatro.CommonCPS.RadioManagement.ViewCache
{
    /// <summary>
    /// Decides which downloaded items a ViewCache leaves out of its collection.
    /// </summary>
    public interface IFilter<T>
    {
        bool IsFilterOut(T item);
    }
}
