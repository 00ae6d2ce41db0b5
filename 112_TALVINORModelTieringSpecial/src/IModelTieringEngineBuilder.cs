namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// One step of ModelTieringEngineBuildWorkflow: sets features in the build context and hands
    /// the context on to the next step.
    /// </summary>
    internal interface IModelTieringEngineBuilder
    {
        ModelTieringEngineBuildContext Build();
    }
}
