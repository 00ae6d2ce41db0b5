namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// A radio feature, or a set of them, that a visitor can walk.
    /// </summary>
    public interface IRadioFeature
    {
        void Accept(IRadioFeatureVisitor visitor);
    }

    public interface IRadioFeatureVisitor
    {
        void Visit(RadioFeatureSet radioFeature);
    }
}
