namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// One pass over the model tiering options of an OptionsSet (OptionsSet.AcceptProcessor): it
    /// reads and changes each option's value and its Affective/Applicable flags.
    /// </summary>
    public interface IOptionProcessor
    {
        void Process(ModelTieringOption option);
    }
}
