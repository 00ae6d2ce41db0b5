namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// A dialog context: a UI model that carries the node state of its dialog in a bundle.
    /// </summary>
    public interface IContext
    {
        ContextBundle ContextBundle { get; set; }
    }
}
