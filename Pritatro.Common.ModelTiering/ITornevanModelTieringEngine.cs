namespace Pritatro.Common.ModelTiering
{
    /// <summary>
    /// A model tiering engine: decides from a radio's model, version and options which fields,
    /// record sets and values a configuration shows (012's CModelTieringEngine). No caller uses the
    /// engine through this interface, so it names no members.
    /// </summary>
    public interface ITornevanModelTieringEngine
    {
    }
}
